/*
 * Permissions that one user group holds on an ActivityHeader. It extends the base user-group
 * permissions with CanClone and CanDuplicate, and both flags take part in owner checks.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Contracts;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Activities.Entities
{
    public class ActivityUserGroupPermissions : EntityUserGroupPermissions, IActivityHeaderRelated
    {
        #region IActivityHeaderRelated

        public long ActivityHeaderId { get; set; }
        public virtual ActivityHeader ActivityHeader { get; set; }

        #endregion

        #region IEntityOwner

        public virtual bool CanClone { get; set; }
        public virtual bool CanDuplicate { get; set; }


        /// <summary>
        /// EntityId resolves to the header, so generic permission code keyed on EntityId targets
        /// the ActivityHeader.
        /// </summary>
        public override long EntityId { get { return ActivityHeaderId; } }

        #endregion

        #region Ctors

        public ActivityUserGroupPermissions() : base()
        {
        }

        public ActivityUserGroupPermissions(long id) : this()
        {
             base.Id = id;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Grants the base owner rights first, then the two activity-specific flags.
        /// </summary>
        public override void AsOwner()
        {
            base.AsOwner();
            CanClone = true;
            CanDuplicate = true;
        }

        public override bool IsOwner()
        {
            // A group is owner only when the base check passes and both extra flags are set, so
            // clearing CanClone alone demotes a full owner.
            return base.IsOwner() && CanClone && CanDuplicate;
        }

        #endregion
    }
}
