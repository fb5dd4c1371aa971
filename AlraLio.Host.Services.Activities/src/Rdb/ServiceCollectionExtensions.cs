/*
 * Adds the relational-database activity module to the dependency container as singletons: its
 * query and mutation classes, its GraphQL input and output types, and the mock fetcher. Because
 * each class is a singleton, its constructor dependencies are resolved once and kept for the
 * container's lifetime. The engine's own database registrations are added afterwards.
 */
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Host.Services.Activities.Rdb
{
    static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddRdbModule(this IServiceCollection services)
        {
            services
                .AddSingleton<RdbCompareActivityMutation>()
                .AddSingleton<RdbCompareActivityQuery>()
                .AddSingleton<RdbRestoreActivityQuery>()
                .AddSingleton<RdbRestoreActivityMutation>()
                .AddSingleton<RdbScriptActivityQuery>()
                .AddSingleton<RdbScriptActivityMutation>()
                .AddSingleton<Inputs.RdbCompareActivityInput>()
                .AddSingleton<Inputs.RdbRestoreActivityInput>()
                .AddSingleton<Inputs.RdbScriptActivityInput>()
                .AddSingleton<Types.RdbCompareActivityType>()
                .AddSingleton<Types.RdbCompareActivityValidateMockType>()
                .AddSingleton<Types.RdbCompareMockType>()
                .AddSingleton<Types.RdbRestoreActivityType>()
                .AddSingleton<Types.RdbScriptActivityType>()
                .AddSingleton<Services.IRdbCompareMockFetcher, Services.RdbCompareMockFetcher>();

            // Adds the engine-level registrations to the same collection after this module's own.
            // The collection is then returned so that calls can be chained.
            Engine.Rdb.ServiceCollectionExtensions.AddEngineRdb(services);

            return services;
        }
    }
}
