/*
 * Notification target naming a user group. Its addresses come from
 * UserGroup.GetMailsToSendNotification, so UserGroup must be loaded. The id constructor is
 * internal to this assembly.
 */
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Schedules.Entities
{
    public class ScheduleUserGroupNotification : ScheduleNotification, IUserGroupRelated
    {
        public long UserGroupId { get; set; }

        public virtual UserGroup UserGroup { get; set; }

        protected ScheduleUserGroupNotification() : base()
        {
        }

        internal ScheduleUserGroupNotification(long id, long scheduleId, long userGroupId) : base(id, scheduleId)
        {
            UserGroupId = userGroupId;
        }
    }
}
