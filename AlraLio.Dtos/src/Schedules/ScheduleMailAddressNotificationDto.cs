/*
 * One email address to notify for a schedule.
 */
namespace AlraLio.Dtos.Schedules
{
    public class ScheduleMailAddressNotificationDto
    {
        public string MailAddress { get; set; }
    }
}
