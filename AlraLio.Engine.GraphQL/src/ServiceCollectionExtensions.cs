/*
 * Registers the GraphQL handler and factory, and the HTTP services whose interfaces their
 * constructors take.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.Http;

namespace AlraLio.Engine.GraphQL
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddEngineGraphQL(this IServiceCollection services)
        {
            services.AddEngineHttp();
            // Transient, so each resolution gets a new handler with no default endpoint.
            services.AddTransient<IGraphQLRequestHandler, GraphQLRequestHandler>();
            services.AddTransient<IGraphQLRequestHandlerFactory, GraphQLRequestHandlerFactory>();
            return services;
        }
    }
}
