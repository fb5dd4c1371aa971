/*
 * One user group, by id, to notify for a schedule.
 */
namespace AlraLio.Dtos.Schedules
{
    public class ScheduleUserGroupNotificationDto
    {
        public long UserGroupId { get; set; }
    }
}
