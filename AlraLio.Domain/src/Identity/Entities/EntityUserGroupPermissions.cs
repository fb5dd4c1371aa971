/*
 * Base class for a permission row that gives one user group delete, modify and
 * permission-management rights on one entity. Subclasses supply EntityId. Ownership means all
 * three flags are set: AsOwner sets them and IsOwner tests them.
 */
using System.ComponentModel.DataAnnotations;

using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Identity.Contracts;

namespace AlraLio.Domain.Identity.Entities
{
    public abstract class EntityUserGroupPermissions : Entity, IUserGroupRelated, IEntityUserGroupPermissions
    {
        public abstract long EntityId { get; }

        public long UserGroupId { get; set; }

        public virtual UserGroup UserGroup { get; set; }

        public virtual bool CanDelete { get; set; }

        public virtual bool CanManagePermissions { get; set; }

        public virtual bool CanModify { get; set; }

        protected EntityUserGroupPermissions() { }

        protected EntityUserGroupPermissions(long id) => Id = id;

        public virtual void AsOwner()
        {
            CanDelete =
            CanManagePermissions =
            CanModify = true;
        }

        /// <summary>
        /// Returns false if any one flag is off. For example, CanDelete and CanModify true with
        /// CanManagePermissions false gives false.
        /// </summary>
        public virtual bool IsOwner()
        {
            return CanDelete && CanManagePermissions && CanModify;
        }
    }
}
