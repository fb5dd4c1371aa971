/*
 * Models a schedule: its enabled flag, display texts, triggers, execution mode, notification
 * condition, execution environments, activities, notification targets and per-group permissions. A
 * schedule is soft-deleted by setting DeletedAt, which
 * OnScheduleDeletedRemoveExecutionEnvironments checks before acting. GetMailsToSendNotification
 * turns the notification targets into one list of addresses, and ScheduleUserGroupPermissions ties
 * permission entries to a schedule id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Contracts;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Schedules.Contracts;
using AlraLio.Domain.Schedules.ValueObjects;

namespace AlraLio.Domain.Schedules.Entities
{
    public class Schedule : Entity,
                            IHasUserGroupPermissions<ScheduleUserGroupPermissions>,
                            ISoftDelete
    {
        public const int DISPLAY_NAME_MAX_LENGHT = 128;
        public const int DESCRIPTION_MAX_LENGHT = 512;
        public const int VERSION_MAX_LENGHT = 16;

        #region Attributes

        public bool IsEnabled { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public string Version { get; set; }

        #endregion Attributes

        #region Navigation Properties

        public ICollection<ScheduleTrigger> Triggers { get; set; }
        public ScheduleExecutionMode ExecutionMode { get; set; }
        public ScheduleNotificationCondidtion NotificationCondition { get; set; }
        public virtual ICollection<ScheduleExecutionEnvironment> ExecutionEnvironments { get; set; }
        public virtual ICollection<ScheduleActivity> Activities { get; set; }
        public virtual ICollection<ScheduleNotification> NotificationTargets { get; set; }
        public virtual ICollection<ScheduleUserGroupPermissions> UserGroupPermissions { get; set; }
        #endregion Navigation Properties

        #region ISoftDelete implementation

        public DateTime? DeletedAt { get; set; }

        #endregion ISoftDelete implementation

        /// <summary>
        /// Builds a lazy sequence from three target kinds: a user target yields its User's Email, a
        /// mail target its MailAddress, and a group target its UserGroup's own addresses. Any other
        /// ScheduleNotification subclass contributes nothing. NotificationTargets must be non-null,
        /// and User and UserGroup must be loaded before the result is enumerated.
        /// </summary>
        public IEnumerable<string> GetMailsToSendNotification()
        {
            var usersNotificationsEmails = NotificationTargets.OfType<ScheduleUserNotification>().Select(x => x.User.Email);
            var mailAddressNotificationsEmails = NotificationTargets.OfType<ScheduleMailAddressNotification>().Select(x => x.MailAddress);
            var userGroupNotificationEmails = NotificationTargets.OfType<ScheduleUserGroupNotification>().SelectMany(x => x.UserGroup.GetMailsToSendNotification());
            // Distinct uses ordinal, case-sensitive comparison, so an address listed directly and
            // also through a group appears once, but two spellings that differ only in case both
            // stay.
            return Array.Empty<string>().Concat(usersNotificationsEmails).Concat(mailAddressNotificationsEmails).Concat(userGroupNotificationEmails).Distinct();
        }
    }
    public class ScheduleUserGroupPermissions : EntityUserGroupPermissions, IScheduleRelated
    {
        public long ScheduleId { get; set; }

        /// <summary>
        /// The permission's entity id is its schedule's id.
        /// </summary>
        public override long EntityId => ScheduleId;

        public virtual Schedule Schedule { get; set; }

        protected ScheduleUserGroupPermissions() : base()
        {
        }

        public ScheduleUserGroupPermissions(long id) : base(id)
        {
        }
    }
}
