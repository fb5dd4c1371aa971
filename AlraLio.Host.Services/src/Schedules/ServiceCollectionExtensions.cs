/*
 * Registers the schedules GraphQL module with the dependency container: the input types, the
 * output types, the query and mutation roots, and the schedule data loader behind
 * IScheduleDataLoader. Every registration here is a singleton, so one instance of each serves all
 * requests. Per-request data must therefore travel through the resolve context, not through
 * instance fields.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Schedules.Inputs;
using AlraLio.Host.Services.Schedules.Types;
using AlraLio.Host.Services.Schedules.DataLoader;
using AlraLio.Domain.Schedules.Entities;


namespace AlraLio.Host.Services.Schedules
{
    static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddSchedulesModule(this IServiceCollection services)
        {
            services.AddSingleton<ScheduleInput>();
            services.AddSingleton<ScheduleActivityInput>();
            services.AddSingleton<ScheduleExecutionEnvironmentInput>();
            services.AddSingleton<ScheduleOnceTriggerInput>();
            services.AddSingleton<ScheduleDailyTriggerInput>();
            services.AddSingleton<ScheduleWeeklyTriggerInput>();
            services.AddSingleton<ScheduleMailAddressNotificationInput>();
            services.AddSingleton<ScheduleUserGroupNotificationInput>();
            services.AddSingleton<ScheduleUserNotificationInput>();
            services.AddSingleton<ScheduleActivePeriodInput>();
            services.AddSingleton<ScheduleUserGroupPermissionsInput>();

            services.AddSingleton<ScheduleActivityType>();
            services.AddSingleton<ScheduleExecutionEnvironmentType>();
            services.AddSingleton<ScheduleType>();
            services.AddSingleton<ScheduleOnceTriggerType>();
            services.AddSingleton<ScheduleDailyTriggerType>();
            services.AddSingleton<ScheduleWeeklyTriggerType>();
            services.AddSingleton<ScheduleMailAddressNotificationType>();
            services.AddSingleton<ScheduleUserGroupNotificationType>();
            services.AddSingleton<ScheduleUserNotificationType>();
            services.AddSingleton<ScheduleUserGroupPermissionsType>();
            services.AddSingleton<ScheduleUserMetaType>();

            // The query root needs an IEntityAccessControl for schedules and an
            // IRepository<Schedule>, and this method registers neither, so they must be registered
            // elsewhere before the query root is resolved.
            services.AddSingleton<SchedulesModuleQuery>();
            services.AddSingleton<SchedulesModuleMutation>();

            services.AddSingleton<IScheduleDataLoader,ScheduleDataLoader>();

            // Returns the same collection so registration calls can be chained.
            return services;
        }

    }
}
