/*
 * Describes one project execution in the schema. Id, name, version and user group ids come from
 * every GraphProjectExecution. Playback log id, finish time and result exist only on
 * ExecutedGraphProject, so those three resolve to null for any other source.
 */
using GraphQL.Types;
using AlraLio.Domain.Dashboards.ValueObjects;

namespace AlraLio.Host.Services.Dashboards.Types
{
    internal class GraphProjectExecutionType : ObjectGraphType<GraphProjectExecution>
    {
        public GraphProjectExecutionType()
        {
            Field<IdGraphType>()
                .Name("GraphProjectId")
                .Resolve(x => x.Source.GraphProjectId);

            Field<StringGraphType>()
                .Name("GraphProjectName")
                .Resolve(x => x.Source.GraphProjectName);

            // Field names are exposed exactly as written, mixed casing included, so clients must
            // use "playbacklogId" and "GraphProjectId" exactly as spelled.
            Field<IdGraphType>()
                .Name("playbacklogId")
                .Resolve(x =>
                {
                    if (x.Source is ExecutedGraphProject ex)
                        return ex.PlaybackLogId;

                    return null; ;
                });

            Field<DateTimeGraphType>()
                .Name("finishedAt")
                .Resolve(x =>
                {
                    if (x.Source is ExecutedGraphProject ex)
                        return ex.FinishedAt;

                    return null; ;
                });

            Field<StringGraphType>()
                .Name("result")
                .Resolve(x =>
                {
                    // The result is sent as the ToString text of PlaybackLogResult, not as a
                    // GraphQL enum value.
                    if (x.Source is ExecutedGraphProject ex)
                        return ex.PlaybackLogResult.ToString();

                    return null; ;
                });

            Field<StringGraphType>()
                .Name("Version")
                .Resolve(x => x.Source.Version);

            Field<ListGraphType<IdGraphType>>()
                .Name("UserGroupIds")
                .Resolve(x => x.Source.UserGroupIds);
        }
    }
}
