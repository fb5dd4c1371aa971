/*
 * Registers four groups of host services on one service collection through a single chained
 * extension call.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Activities;
using AlraLio.Host.Services.Core;
using AlraLio.Host.Services.Rest;

namespace AlraLio.Host.Services.All
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddHostServicesAll(this IServiceCollection services)
        {
            services
                .AddHostServices()
                .AddHostServicesActivities()
                .AddServicesCore()
                .AddRestService();
            // Returns the collection that was passed in, so the caller can keep chaining
            // registrations.
            return services;
        }
    }
}
