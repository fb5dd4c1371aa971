/*
 * Registers the schedules module with dependency injection: a new ScheduleBuilder for each
 * resolution, access control for Schedule entities with their user-group permissions, and one
 * background job trigger manager per scope.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Identity.Helpers;
using AlraLio.Domain.Schedules.Builders;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.Services;

namespace AlraLio.Domain.Schedules
{
    internal static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddSchedulesModule(this IServiceCollection services)
        {
            services.AddTransient<ScheduleBuilder>();
            services.AddEntityAccessControl<Schedule, ScheduleUserGroupPermissions>()
                .AddScoped<IScheduleBackgroundJobTriggersManager, ScheduleBackgroundJobTriggersManager>();

            return services;
        }
    }
}
