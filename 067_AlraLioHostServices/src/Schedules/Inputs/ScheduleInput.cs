using GraphQL.Types;
using AlraLio.Dtos.Schedules;

namespace AlraLio.Host.Services.Schedules.Inputs
{
    /// <summary>
    /// Full schedule input. The four scalar settings are required.
    /// </summary>
    internal class ScheduleInput : InputObjectGraphType<ScheduleDto>
    {
        public ScheduleInput()
        {
            Field<NonNullGraphType<BooleanGraphType>>()
                .Name("IsEnabled");

            Field<NonNullGraphType<StringGraphType>>()
                .Name("DisplayName");

            Field<NonNullGraphType<StringGraphType>>()
                .Name("Description");

            Field<NonNullGraphType<StringGraphType>>()
                .Name("Version");

            // Every list is nullable, so a caller may omit any of them. How an omitted list
            // differs from an empty one is decided by the code that consumes ScheduleDto.
            Field<ListGraphType<ScheduleOnceTriggerInput>>()
                .Name("OnceTriggers");

            Field<ListGraphType<ScheduleDailyTriggerInput>>()
                .Name("DailyTriggers");

            Field<ListGraphType<ScheduleWeeklyTriggerInput>>()
                .Name("WeeklyTriggers");

            // Neither enum is non-null here, so both may be left out of the input.
            Field<EnumerationGraphType<ScheduleExecutionModeDto>>()
                .Name("ExecutionMode");

            Field<EnumerationGraphType<ScheduleNotificationConditionDto>>()
                .Name("NotificationCondition");

            Field<ListGraphType<ScheduleExecutionEnvironmentInput>>()
                .Name("ExecutionEnvironments");

            Field<ListGraphType<ScheduleActivityInput>>()
                .Name("Activities");

            Field<ListGraphType<ScheduleMailAddressNotificationInput>>()
                .Name("MailAddressNotificationTargets");

            Field<ListGraphType<ScheduleUserNotificationInput>>()
                .Name("UserNotificationTargets");

            Field<ListGraphType<ScheduleUserGroupNotificationInput>>()
                .Name("UserGroupNotificationTargets");

            // The permissions list is nullable like the others and can be left out.
            Field<ListGraphType<ScheduleUserGroupPermissionsInput>>()
                .Name("UserGroupPermissions");
        }
    }
}
