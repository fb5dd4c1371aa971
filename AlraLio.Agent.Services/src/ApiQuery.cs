/*
 * Defines the root query type: a heartbeat field, plus proxies and activities fields that resolve
 * to empty objects so their module query types can resolve their own fields.
 */
using System;
using GraphQL.Types;
using AlraLio.Agent.Services.Activities;
using AlraLio.Agent.Services.Proxies;

namespace AlraLio.Agent.Services
{
    public class ApiQuery : ObjectGraphType
    {
        public ApiQuery()
        {
            // Reads the UTC clock fresh on each request; nothing is cached.
            Field<DateTimeGraphType>(
                "heartbeat",
                resolve: context => DateTime.UtcNow
            );
            
            Field<ProxiesQuery>("proxies", resolve: context => new { });
            Field<ActivitiesModuleQuery>()
                .Name("activities")
                .Resolve(context => new { });
        }
    }
}
