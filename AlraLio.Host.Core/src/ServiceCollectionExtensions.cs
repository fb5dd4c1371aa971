/*
 * Composes the host core services: registers the domain and GraphQL engine services, then adds the
 * playback module so IPlaybackManager resolves to HostPlaybackManager.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.GraphQL;
using AlraLio.Host.Core.Playback;
using AlraLio.Domain;

namespace AlraLio.Host.Core
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddHostCore(this IServiceCollection services)
        {
            services.AddDomainAll()
                    .AddEngineGraphQL();

            services.AddPlaybackModule();

            return services;
        }
    }
}
