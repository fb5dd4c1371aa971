/*
 * Exposes a notification's mail address as one GraphQL field named after the entity's MailAddress
 * property.
 */
using GraphQL.Types;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Host.Services.Schedules.Types
{
    class ScheduleMailAddressNotificationType : ObjectGraphType<ScheduleMailAddressNotification>
    {
        public ScheduleMailAddressNotificationType()
        {
           

            Field(nameof(ScheduleMailAddressNotification.MailAddress), x => x.MailAddress);
        }
    }
}
