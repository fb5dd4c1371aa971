/*
 * Registers the fixed-activity cache once per DI scope; resolving it needs
 * IScopedCache<FixedActivity> and IRepository<Activity> available from the same container.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Providers.Caching.Activities.FixedActivities;

namespace AlraLio.Providers.Caching
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddCachingProvider(this IServiceCollection services)
        {
            services.AddScoped<IScopedFixedActivityCache, ScopedFixedActivityCache>();

            return services;
        }
    }
}
