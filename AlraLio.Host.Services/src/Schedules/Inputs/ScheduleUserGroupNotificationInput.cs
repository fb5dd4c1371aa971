/*
 * GraphQL input for notifying a user group. Its only field, UserGroupId, is a required ID.
 */
using GraphQL.Types;
using AlraLio.Dtos.Schedules;

namespace AlraLio.Host.Services.Schedules.Inputs
{
    internal class ScheduleUserGroupNotificationInput : InputObjectGraphType<ScheduleUserGroupNotificationDto>
    {
        public ScheduleUserGroupNotificationInput()
        {
            Field<NonNullGraphType<IdGraphType>>("UserGroupId");
        }
    }
}
