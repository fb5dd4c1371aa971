/*
 * Builds the root mutation type by grouping the playback, activities and proxies module mutations
 * as fields. Each field resolves to an empty object, so the nested types' own resolvers do the
 * actual work.
 */
using GraphQL.Types;
using AlraLio.Agent.Services.Proxies;
using AlraLio.Agent.Services.Playback;
using AlraLio.Agent.Services.Activities;

namespace AlraLio.Agent.Services
{
    public class ApiMutation : ObjectGraphType
    {
        public ApiMutation()
        {
            Field<PlaybackModuleMutation>("playback", resolve: context => new { });
            Field<ActivitiesModuleMutation>("activities", resolve: context => new { });
            Field<ProxiesMutation>("proxies", resolve: context => new { });
        }
    }
}
