/*
 * Abstract fluent builder for permission entries that link one user group to some entity. Each
 * With method writes one property of the builder's Instance and returns the same builder, so calls
 * can be chained. Subclasses fix T and supply WithEntityId.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Builders
{
    public abstract class EntityUserGroupPermissionsBuilder<T> : EntityBuilder<T> where T : EntityUserGroupPermissions, new()
    {
        protected EntityUserGroupPermissionsBuilder(IEntityBuilderServices<T> services) : base(services) { }

        public abstract EntityUserGroupPermissionsBuilder<T> WithEntityId(long entityId);

        /// <summary>
        /// Sets both the navigation property and the foreign key. A null group throws when its Id
        /// is read.
        /// </summary>
        public EntityUserGroupPermissionsBuilder<T> WithUserGroup(UserGroup userGroup)
        {
            Instance.UserGroup = userGroup;

            return WithUserGroupId(userGroup.Id);
        }

        public EntityUserGroupPermissionsBuilder<T> WithUserGroupId(long userGroupId)
        {
            Instance.UserGroupId = userGroupId;

            return this;
        }

        /// <summary>
        /// Turns on all three flags, which is exactly the condition
        /// EntityUserGroupPermissions.IsOwner tests. The method is virtual, so a subclass can
        /// override it.
        /// </summary>
        public virtual EntityUserGroupPermissionsBuilder<T> AsOwner()
        {
            return WithCanDelete(true)
                .WithCanManagePermissions(true)
                .WithCanModify(true);
        }


        public EntityUserGroupPermissionsBuilder<T> WithCanDelete(bool canDelete)
        {
            Instance.CanDelete = canDelete;

            return this;
        }

        public EntityUserGroupPermissionsBuilder<T> WithCanManagePermissions(bool canManagePermissions)
        {
            Instance.CanManagePermissions = canManagePermissions;

            return this;
        }

        public EntityUserGroupPermissionsBuilder<T> WithCanModify(bool canModify)
        {
            Instance.CanModify = canModify;

            return this;
        }
    }
}
