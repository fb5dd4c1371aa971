/*
 * Registers the playback module's GraphQL types in the container: the request type and the
 * mutation root are scoped.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Agent.Services.Playback;
using AlraLio.Agent.Services.Playback.Inputs;
using AlraLio.Agent.Services.Playback.Types;

namespace AlraLio.Agent.Services.Playback
{
    internal static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddPlaybackModule(this IServiceCollection services)
        {
            services.AddScoped<ExecutionRequestType>();
            // The enqueue input type holds no per-request state, so one instance is shared by all
            // scopes.
            services.AddSingleton<EnqueueExecutionInput>();
            services.AddScoped<PlaybackModuleMutation>();
            return services;
        }
    }
}
