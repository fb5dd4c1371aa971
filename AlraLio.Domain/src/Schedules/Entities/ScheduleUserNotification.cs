/*
 * Notification target naming one user. Schedule.GetMailsToSendNotification reads Email through the
 * User navigation. The constructor taking ids is internal to this assembly.
 */
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Schedules.Entities
{
    public class ScheduleUserNotification : ScheduleNotification, IUserRelated
    {
        public long UserId { get; set; }

        public virtual User User { get; set; }

        protected ScheduleUserNotification() : base()
        {
        }

        internal ScheduleUserNotification(long id, long scheduleId, long userId) : base(id, scheduleId)
        {
            UserId = userId;
        }
    }
}
