/*
 * GraphQL input naming a user to notify about a schedule; its only field is a required ID.
 */
using GraphQL.Types;
using AlraLio.Dtos.Schedules;

namespace AlraLio.Host.Services.Schedules.Inputs
{
    internal class ScheduleUserNotificationInput
        : InputObjectGraphType<ScheduleUserNotificationDto>
    {
        public ScheduleUserNotificationInput()
        {
            Field<NonNullGraphType<IdGraphType>>(nameof(ScheduleUserNotificationDto.UserId));
        }
    }
}
