/*
 * Registers the playback module's GraphQL input types, output object and enum types, and root
 * query and mutation types in the DI container as singletons, returning the same collection so
 * registration calls can chain.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Playback.Inputs;
using AlraLio.Host.Services.Playback.Types;

namespace AlraLio.Host.Services.Playback
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddPlaybackModule(this IServiceCollection services)
        {
            // Input types come first; as singletons, the container hands out one shared instance
            // of each.
            services
                .AddSingleton<CreatePlaybackLogInput>()
                .AddSingleton<PlaybackLogStatusAlertInput>()
                .AddSingleton<PlaybackLogStatusInput>()
                .AddSingleton<PlaybackLogStatusStageInput>()
                .AddSingleton<PlaybackLogTestResultInput>()
                .AddSingleton<UpdatePlaybackLogInput>()
                .AddSingleton<UpdatePlaybackLogStatusInput>()
                .AddSingleton<UpdatePlaybackLogTestsInput>();

            // Output object types and enumeration graph types; any constructor dependencies they
            // take are resolved once for the container's lifetime.
            services
                .AddSingleton<PlaybackLogStatusAlertType>()
                .AddSingleton<PlaybackLogStatusFlagEnum>()
                .AddSingleton<PlaybackLogStatusStageType>()
                .AddSingleton<PlaybackLogStatusType>()
                .AddSingleton<PlaybackLogTestResultType>()
                .AddSingleton<PlaybackLogTestResultFlagEnum>()
                .AddSingleton<PlaybackLogTestsType>()
                .AddSingleton<PlaybackLogType>()
                .AddSingleton<PlaybackLogUserMetaType>()
                .AddSingleton<PlaybackLogUserGroupPermissionType>()
                .AddSingleton<SchedulePlaybackLogType>()
                .AddSingleton<ScheduleRequestType>()
                .AddSingleton<SchedulePlaybackLogUserGroupPermissionType>();

            // Root query and mutation types; SchedulePlaybackModuleQuery keeps its injected
            // repository and access-control service for as long as this singleton lives.
            services
                .AddSingleton<ExecutionQueueMutation>()
                .AddSingleton<ExecutionRequestMutation>()
                .AddSingleton<PlaybackModuleMutation>()
                .AddSingleton<PlaybackModuleQuery>()
                .AddSingleton<SchedulePlaybackModuleQuery>();

            return services;
        }
    }
}
