/*
 * Notification target with a fixed address; Schedule.GetMailsToSendNotification returns
 * MailAddress exactly as stored, with no format check.
 */
namespace AlraLio.Domain.Schedules.Entities
{
    public class ScheduleMailAddressNotification : ScheduleNotification
    {
        public string MailAddress { get; set; }

        protected ScheduleMailAddressNotification() : base() { }

        public ScheduleMailAddressNotification(long id, long scheduleId, string address) : base(id, scheduleId)
        {
            MailAddress = address;
        }
    }
}
