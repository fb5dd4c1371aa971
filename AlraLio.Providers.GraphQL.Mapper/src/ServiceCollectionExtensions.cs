/*
 * Public entry point for mapper registration: callers invoke AddAllMappers on their service
 * collection, which chains down through the activity and HTTP registrations.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Providers.GraphQL.Mapper.Activities;

namespace AlraLio.Providers.GraphQL.Mapper
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddAllMappers(this IServiceCollection services)
        {
            services.AddActivitiesMappers();

            return services;
        }
    }
}
