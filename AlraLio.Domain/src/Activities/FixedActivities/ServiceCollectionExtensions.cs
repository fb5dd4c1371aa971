/*
 * Registers the fixed activities' builders and synchronizers in one extension method and their
 * engines in another, all as transient services, so the two sets can be added independently. Both
 * methods return the same collection for chaining.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Activities.FixedActivities.Builders;
using AlraLio.Domain.Activities.FixedActivities.Engines;
using AlraLio.Domain.Activities.FixedActivities.Services;

namespace AlraLio.Domain.Activities.FixedActivities
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddFixedActivitiesModule(this IServiceCollection services)
        {
            services
                .AddTransient<CreateRmAliasFixedActivityBuilder>()
                .AddTransient<StartRmExeFixedActivityBuilder>()
                .AddTransient<StartRmHostFixedActivityBuilder>()
                .AddTransient<DatabaseScriptUpdateApplierFixedActivityBuilder>()
                ;

            // The four IFixedActivitySynchoronizer registrations reach FixedActivitiesSynchronizer
            // together as IEnumerable<IFixedActivitySynchoronizer>. Calling this method twice
            // registers them twice; that class drops the repeats by grouping on concrete type.
            services
                .AddTransient<IFixedActivitiesSynchronizer, FixedActivitiesSynchronizer>()
                .AddTransient<IFixedActivitySynchoronizer, CreateRmAliasFixedActivitySynchronizer>()
                .AddTransient<IFixedActivitySynchoronizer, StartRmExeFixedActivitySynchronizer>()
                .AddTransient<IFixedActivitySynchoronizer, StartRmHostFixedActivitySynchronizer>()
                .AddTransient<IFixedActivitySynchoronizer, DatabaseScriptUpdateApplierFixedActivitySynchronizer>()
                ;

            return services;
        }

        /// <summary>
        /// Registers only the four engine classes, each by its concrete type; nothing here maps
        /// them to an interface.
        /// </summary>
        public static IServiceCollection AddFixedActivitiesModuleEngine(this IServiceCollection services)
        {
            services
                .AddTransient<CreateRmAliasFixedActivityEngine>()
                .AddTransient<StartRmExeFixedActivityEngine>()
                .AddTransient<StartRmHostFixedActivityEngine>()
                .AddTransient<DatabaseScriptUpdateApplierFixedActivityEngine>()
                ;

            return services;
        }
    }
}
