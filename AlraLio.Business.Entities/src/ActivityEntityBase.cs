/*
 * Abstract base for every activity kind. It holds the shared identity, ownership, audit fields and
 * the links to sharing, schedules, history, tags, playback logs and code coverage. Subclasses add
 * only their own settings.
 */
using System;
using System.Collections.Generic;
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    public abstract class ActivityEntityBase
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// New instances start as the default version, with ExecuteIC and IsExecutable false,
        /// unless something sets them otherwise.
        /// </summary>
        public bool IsDefaultVersion { get; set; } = true;
        public bool ExecuteIC { get; set; } = false;
        public bool IsExecutable { get; set; } = false;
        public int AccountId { get; set; }
        public int ProductId { get; set; } = 9;
        public virtual Account Account { get; set; }
        public virtual ICollection<SharedActivities> SharedActivities { get; set; }
        public virtual ICollection<ScheduleActivity> Schedules { get; set; }
        public virtual ICollection<ActivityHistory> ActivityHistories { get; set; }
        public virtual ICollection<TagActivity> TagActivities { get; set; }
        public virtual Product Product { get; set; }
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// UpdatedOn and UpdatedById are nullable, so a record can exist with no update recorded.
        /// UpdatedBy is the navigation that pairs with UpdatedById.
        /// </summary>
        public DateTime? UpdatedOn { get; set; }
        public int? UpdatedById { get; set; }
        public virtual Account UpdatedBy { get; set; }
        public virtual ICollection<PlaybackLogActivity> PlaybackLogActivities { get; set; }
        public virtual CodeCoverageExecution CodeCoverageExecution { get; set; }

        /// <summary>
        /// Returns "Name - Description". A null part shows as empty text.
        /// </summary>
        public override string ToString()
        {
            return Name + " - " + Description;
        }
    }
}
