/*
 * Registers the playback services: the queue sync job as transient, and the playback and
 * cancellation managers per scope. State shared across scopes lives in a static lock and the
 * memory cache.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Agent.Core.Playback.Jobs;
using AlraLio.Domain.Playback.Engine;
using AlraLio.Domain.Playback.Services;
using AlraLio.Agent.Core.Playback.Services;

namespace AlraLio.Agent.Core.Playback
{
    static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddPlaybackModule(this IServiceCollection services)
        {
            services
                .AddTransient<ISyncQueueJob, SyncQueueJob>();

            services
                .AddScoped<IPlaybackManager, AgentPlaybackManager>()
                .AddScoped<ICancellationTokenSourceManager, CancellationTokenSourceManager>();

            return services;
        }
    }
}
