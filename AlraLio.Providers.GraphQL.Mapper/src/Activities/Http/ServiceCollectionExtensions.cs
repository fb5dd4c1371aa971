/*
 * Registers the four HTTP input graph types as singletons, so each resolves to one shared
 * instance, and returns the same collection so calls can be chained.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Providers.GraphQL.Mapper.Activities.Http.Inputs;

namespace AlraLio.Providers.GraphQL.Mapper.Activities.Http
{
    public static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddHttpMapper(this IServiceCollection services)
        {

            services.AddSingleton<HttpAuthorizationInput>();

            services.AddSingleton<HttpRequestBodyInput>();
            services.AddSingleton<HttpRequestHeaderInput>();
            services.AddSingleton<HttpRequestMessageInput>();

            return services;
        }
    }
}
