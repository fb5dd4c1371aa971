/*
 * Top-level GraphQL input for a whole schedule, mapped onto ScheduleDto. It nests the trigger,
 * environment, activity, notification and permission inputs declared alongside it. IsEnabled,
 * DisplayName, Description and Version are required, while every list and both enums may be
 * omitted or null.
 */
using GraphQL.Types;
using AlraLio.Dtos.Schedules;

namespace AlraLio.Host.Services.Schedules.Inputs
{
    internal class ScheduleInput : InputObjectGraphType<ScheduleDto>
    {
        public ScheduleInput()
        {
            Field<NonNullGraphType<BooleanGraphType>>("IsEnabled");

            Field<NonNullGraphType<StringGraphType>>("DisplayName");

            Field<NonNullGraphType<StringGraphType>>("Description");

            Field<NonNullGraphType<StringGraphType>>("Version");

            // Triggers arrive in three separate lists, one per kind. This matches ScheduleType,
            // which splits stored triggers back into the same three lists by runtime type.
            Field<ListGraphType<ScheduleOnceTriggerInput>>("OnceTriggers");

            Field<ListGraphType<ScheduleDailyTriggerInput>>("DailyTriggers");

            Field<ListGraphType<ScheduleWeeklyTriggerInput>>("WeeklyTriggers");

            // Enum values are accepted by the member names of ScheduleExecutionModeDto.
            Field<EnumerationGraphType<ScheduleExecutionModeDto>>("ExecutionMode");

            Field<EnumerationGraphType<ScheduleNotificationConditionDto>>("NotificationCondition");

            Field<ListGraphType<ScheduleExecutionEnvironmentInput>>("ExecutionEnvironments");

            Field<ListGraphType<ScheduleActivityInput>>("Activities");

            // Notification targets are likewise split by kind into mail-address, user and
            // user-group lists.
            Field<ListGraphType<ScheduleMailAddressNotificationInput>>("MailAddressNotificationTargets");

            Field<ListGraphType<ScheduleUserNotificationInput>>("UserNotificationTargets");

            Field<ListGraphType<ScheduleUserGroupNotificationInput>>("UserGroupNotificationTargets");

            Field<ListGraphType<ScheduleUserGroupPermissionsInput>>("UserGroupPermissions");
        }
    }
}
