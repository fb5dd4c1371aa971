/*
 * Registers the activities module's builders, services and validations with the dependency
 * injection container, returning the same collection so calls can be chained. Each direct
 * registration here is transient, so every resolution yields a new instance; the resources cache
 * alone is scoped. Open generic registrations let the container close the interface and
 * implementation over whatever type arguments are requested.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Serialization;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Activities.Validations;
using AlraLio.Domain.Identity.Helpers;

namespace AlraLio.Domain.Activities
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddActivitiesModule(this IServiceCollection services)
        {
            // Builders
            services.AddTransient(typeof(ActivityHeaderBuilder));
            services.AddTransient(typeof(ActivityHistoryBuilder));
            services.AddTransient(typeof(ActivityResourceBuilder));
            services.AddTransient(typeof(ActivityUserGroupPermissionsBuilder));
            
            // The open generic interface maps to the lazy implementation with the same type
            // argument, so resolving IActivityBuilderServices<X> yields
            // LazyActivityBuilderServices<X>.
            services.AddTransient(typeof(IActivityBuilderServices<>), typeof(LazyActivityBuilderServices<>));
            
            services.AddTransient(typeof(DefaultActivitySerializationLoader));
            
            // Services
            services.AddTransient(typeof(IActivityAccessControl), typeof(ActivityAccessControl));
            services.AddTransient(typeof(IActivityCloner), typeof(ActivityCloner));
            services.AddTransient(typeof(IActivityDuplicator), typeof(ActivityDuplicator));
            services.AddTransient(typeof(IActivityMetaReader), typeof(ActivityMetaReader));
            services.AddTransient(typeof(IActivityResourceSynchronizer), typeof(ActivityResourceSynchronizer));
            services.AddTransient(typeof(IActivitySerializer), typeof(DefaultActivitySerializer));
            // Scoped, unlike its neighbours: every service resolved within one scope receives the
            // same cache instance.
            services.AddScoped(typeof(IActivityResourcesCache), typeof(ActivityResourcesCache));
            services.AddTransient(typeof(IActivityManager<,>), typeof(ActivityManager<,>));
            services.AddTransient(typeof(IActivityManagerServices<,>), typeof(LazyActivityManagerServices<,>));
            
            // Validations
            services.AddTransient(typeof(ActivityDoesNotAllowCustomParametersValidation<>));
            services.AddTransient(typeof(ActivityDoesNotAllowCustomResourcesValidation<>));
            services.AddTransient(typeof(ActivityHasValidHeaderValidation<>));
            services.AddTransient(typeof(ActivityHasVersionValidation<>));
            
            // Identity
            services.AddEntityAccessControl<ActivityHeader, ActivityUserGroupPermissions, ActivityUserGroupPermissionsBuilder>();

            return services;
        }
    }
}
