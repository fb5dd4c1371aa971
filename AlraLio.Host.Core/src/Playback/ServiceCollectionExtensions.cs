/*
 * Registers HostPlaybackManager as the IPlaybackManager implementation with scoped lifetime, so
 * each dependency-injection scope gets its own instance; AddHostCore calls this.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Playback.Services;
using AlraLio.Host.Core.Playback.Services;

namespace AlraLio.Host.Core.Playback
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddPlaybackModule(this IServiceCollection services)
        {
            services.AddScoped<IPlaybackManager, HostPlaybackManager>();

            return services;
        }
    }
}
