/*
 * Groups activity mapper registration behind one internal call, which delegates to AddHttpMapper
 * and returns the same collection for chaining.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Providers.GraphQL.Mapper.Activities.Http;

namespace AlraLio.Providers.GraphQL.Mapper.Activities
{
    public static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddActivitiesMappers(this IServiceCollection services)
        {
            services.AddHttpMapper();

            return services;
        }
    }
}
