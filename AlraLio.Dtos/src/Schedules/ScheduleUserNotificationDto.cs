/*
 * One user, by id, to notify for a schedule.
 */
namespace AlraLio.Dtos.Schedules
{
    public class ScheduleUserNotificationDto
    {
        public long UserId { get; set; }
    }
}
