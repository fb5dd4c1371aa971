/*
 * GraphQL input for a notification sent to a plain mail address. The GraphQL type and nullability
 * of MailAddress are inferred from the DTO property.
 */
using GraphQL.Types;
using AlraLio.Dtos.Schedules;

namespace AlraLio.Host.Services.Schedules.Inputs
{
    internal class ScheduleMailAddressNotificationInput : InputObjectGraphType<ScheduleMailAddressNotificationDto>
    {
        public ScheduleMailAddressNotificationInput()
        {
            Field(x => x.MailAddress);
        }
    }
}
