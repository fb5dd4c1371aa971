/*
 * Registers the HTTP module's GraphQL types, input, mutation and query as singletons. The
 * requests-activity data loader is registered as transient behind its interface, so each
 * resolution of IHttpRequestsActivityLoader creates a new HttpRequestsActivityLoader.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Activities.Http.DataLoader;
using AlraLio.Host.Services.Activities.Http.Inputs;
using AlraLio.Host.Services.Activities.Http.Types;

namespace AlraLio.Host.Services.Activities.Http
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddHttpModules(
            this IServiceCollection services)
        {
            // Types
            services
                .AddSingleton<HttpAuthorizationType>()
                .AddSingleton<HttpRequestBodyType>()
                .AddSingleton<HttpRequestHeaderType>()
                .AddSingleton<HttpRequestMessageType>()
                .AddSingleton<HttpRequestsActivityType>();

            // Inputs
            services
                .AddSingleton<HttpRequestsActivityInput>();

            // Mutations
            services
                .AddSingleton<HttpRequestsActivityMutation>();

            // Queries
            services
                .AddSingleton<HttpRequestsActivityQuery>();

            // DataLoaders
            services
                .AddTransient<IHttpRequestsActivityLoader, HttpRequestsActivityLoader>();

            // Returning the same collection lets the caller chain this call with other module
            // registrations.
            return services;
        }
    }
}
