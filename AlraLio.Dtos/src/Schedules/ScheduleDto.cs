/*
 * Full schedule definition, declared with a file-scoped namespace. It holds an enabled flag, name,
 * description and version, plus once, daily and weekly trigger lists. It also holds an execution
 * mode, a notification condition, the environments and activities to run, mail, user and
 * user-group notification targets, and user-group permissions.
 */
using System.Collections.Generic;
using AlraLio.Dtos.Generics;

namespace AlraLio.Dtos.Schedules;

public class ScheduleDto : EntityDto
{
    public bool IsEnabled { get; set; }

    public string DisplayName { get; set; }

    public string Description { get; set; }

    public string Version { get; set; }

    /// <summary>
    /// A schedule can mix trigger kinds: once triggers take a date and a UTC time string, while
    /// daily and weekly ones take a UTC start time and an active period.
    /// </summary>
    public ICollection<ScheduleOnceTriggerDto> OnceTriggers { get; set; }

    public ICollection<ScheduleDailyTriggerDto> DailyTriggers { get; set; }

    public ICollection<ScheduleWeeklyTriggerDto> WeeklyTriggers { get; set; }

    public ScheduleExecutionModeDto ExecutionMode { get; set; }

    public ScheduleNotificationConditionDto NotificationCondition { get; set; }

    public ICollection<ScheduleExecutionEnvironmentDto> ExecutionEnvironments { get; set; }

    /// <summary>
    /// Each entry carries a SortKey that gives its order, so run order need not follow the
    /// collection's own order.
    /// </summary>
    public ICollection<ScheduleActivityDto> Activities { get; set; }

    public ICollection<ScheduleMailAddressNotificationDto> MailAddressNotificationTargets { get; set; }

    public ICollection<ScheduleUserNotificationDto> UserNotificationTargets { get; set; }

    public ICollection<ScheduleUserGroupNotificationDto> UserGroupNotificationTargets { get; set; }

    public ICollection<ScheduleUserGroupPermissionsDto> UserGroupPermissions { get; set; }
}
