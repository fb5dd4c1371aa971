/*
 * Maps GraphProjectExportDto to a GraphQL object. Each field reads its value directly from the
 * DTO. The last playback log and the test case are rendered through their own graph types.
 */
using GraphQL.Types;
using AlraLio.Host.Services.Playback.Types;
using AlraLio.Host.Services.TestCases.Types;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Reports.Dtos;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Host.Services.Reports.Types
{
    public class GraphProjectExportType
        : ObjectGraphType<GraphProjectExportDto>
    {
        public GraphProjectExportType()
        {
            // Exposed as an ID scalar so clients receive the project id in the ID format.
            Field<IdGraphType>("graphProjectId")
                .Resolve(x => x.Source.GraphProjectId);

            Field<StringGraphType>("graphProjectName")
                .Resolve(x => x.Source.GraphProjectName);

            Field<StringGraphType>("graphProjectVersion")
                .Resolve(x => x.Source.GraphProjectVersion);

            // The typed overload only sets the return type of the resolver.
            Field<PlaybackLogType, PlaybackLog>("lastPlaybackLog")
                .Resolve(x => x.Source.LastPlaybackLog);

            // The test case is nested, with its fields resolved by TestCaseType.
            Field<TestCaseType, TestCase>("testCase")
                .Resolve(x => x.Source.TestCase);
        }
    }
}
