/*
 * Records one history entry for an activity header: its author, when it happened, its type and
 * free-text detail. It can optionally be tied to one Activity version through the nullable
 * ActivityId.
 */
using System;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Contracts;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Activities.Entities
{
    public class ActivityHistory : Entity,
        IActivityHeaderRelated,
        IMayHaveActivityRelated
    {
        /// <summary>
        /// Stamped with the current UTC time when the object is constructed, so callers need not
        /// set it.
        /// </summary>
        public System.DateTime Timestamp { get; set; } = DateTime.UtcNow;

        #region IActivityHeaderRelated

        public long ActivityHeaderId { get; set; }
        public virtual ActivityHeader ActivityHeader { get; set; }

        #endregion

        #region IMayHaveActivityRelated

        /// <summary>
        /// Nullable: null leaves the entry attached to the header only.
        /// </summary>
        public long? ActivityId { get; set; }
        public virtual Activity Activity { get; set; }

        #endregion

        public long AuthorId { get; set; }
        public virtual User Author { get; set; }

        public ActivityHistoryTypes Type { get; set; }
        public string Detail { get; set; }
    }
}
