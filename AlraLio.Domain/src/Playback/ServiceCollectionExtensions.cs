/*
 * Registers the playback module's builders, access control, schedule services and strategies in
 * the dependency-injection container, and keeps the playback engine in a separate registration
 * method. Both methods add to the passed collection and return it so calls can be chained, and
 * every registration here is transient, so each resolution gets a new instance.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Identity.Helpers;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Engine;
using AlraLio.Domain.Playback.Services;
using AlraLio.Domain.Playback.Strategies;

namespace AlraLio.Domain.Playback
{
    static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddPlaybackModule(this IServiceCollection services)
        {
            services
                .AddTransient<PlaybackLogBuilder>()
                .AddTransient<PlaybackLogUserGroupPermissionBuilder>()
                .AddTransient<SchedulePlaybackLogBuilder>()
                .AddTransient<ScheduleRequestBuilder>()
                .AddTransient<ExecutionRequestBuilder>();

            services
                .AddEntityAccessControl<PlaybackLog, PlaybackLogUserGroupPermissions, PlaybackLogUserGroupPermissionBuilder>()
                .AddEntityAccessControl<SchedulePlaybackLog, SchedulePlaybackLogUserGroupPermissions>();

            // Two implementations are registered for IScheduleExecutionRequestStrategy: resolving
            // an IEnumerable of it yields both in this order, while resolving a single one yields
            // the last registered.
            services
                .AddTransient<ISchedulePlaybackLogCreator, SchedulePlaybackLogCreator>()
                .AddTransient<IScheduleExecutionRequestStrategy, SequentialAtOneEnvironmentExecutionRequestStrategy>()
                .AddTransient<IScheduleExecutionRequestStrategy, SequentialAtEveryEnvironmentExecutionRequestStrategy>()
                .AddTransient<IScheduleRequestManager, ScheduleRequestManager>();

            return services;
        }

        internal static IServiceCollection AddPlaybackModuleEngines(this IServiceCollection services)
        {
            services.AddTransient<IPlaybackEngine, PlaybackEngine>();

            return services;
        }
    }
}
