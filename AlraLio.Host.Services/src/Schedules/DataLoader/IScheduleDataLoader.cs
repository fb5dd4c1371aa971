/*
 * Declares async loads that each take one Schedule and return a list of rows tied to it:
 * activities, execution environments, notifications, triggers, and user group permissions.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Host.Services.Schedules.DataLoader
{
    public interface IScheduleDataLoader
    {
        Task<IEnumerable<ScheduleActivity>> LoadScheduleActivitiesAsync(Schedule schedule);

        Task<IEnumerable<ScheduleExecutionEnvironment>> LoadScheduleExecutionEnvironmentsAsync(Schedule schedule);

        Task<IEnumerable<ScheduleNotification>> LoadScheduleNotificationTargetsAsync(Schedule schedule);

        Task<IEnumerable<ScheduleTrigger>> LoadScheduleTriggersAsync(Schedule schedule);

        Task<IEnumerable<ScheduleUserGroupPermissions>> LoadScheduleUserGroupPermissionsAsync(Schedule schedule);
    }
}
