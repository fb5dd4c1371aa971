/*
 * Exposes where a schedule runs: the environment id, the environment settings loaded by that id
 * through the injected loader, and the server name passed through unchanged.
 */
using GraphQL.Types;
using AlraLio.Host.Services.Environments.Types;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Schedules.Types
{
    class ScheduleExecutionEnvironmentType : ObjectGraphType<ScheduleExecutionEnvironment>
    {
        public ScheduleExecutionEnvironmentType(IEntityLoader<EnvironmentSettings> environments)
        {

            Field<IdGraphType>(nameof(ScheduleExecutionEnvironment.EnvironmentId))
                .Resolve(x => x.Source.EnvironmentId);

            // The settings are fetched only when a query selects this field. A client that asks
            // only for the id or the server name causes no load.
            Field<EnvironmentSettingsType, EnvironmentSettings>("environment")
                .ResolveAsync(ctx =>
                {
                    return  environments.LoadByIdAsync(ctx.Source.EnvironmentId);

                });

            Field<StringGraphType>("serverName")
                .Resolve(ctx => {

                   

                    return ctx.Source.ServerName;

                });
        }
    }
}
