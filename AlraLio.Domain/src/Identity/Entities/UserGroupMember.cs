/*
 * Join entity between a User and a UserGroup that holds the member's roles. Permissions is built
 * from the group id, user id and Roles, and cached in _permissions.
 */
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Identity.ValueObjects;

namespace AlraLio.Domain.Identity.Entities
{
    public class UserGroupMember : Entity, IUserRelated, IUserGroupRelated
    {
        private UserGroupPermissions _permissions;

        public long UserId { get; set; }

        public virtual User User { get; set; }

        public long UserGroupId { get; set; }

        public virtual UserGroup UserGroup { get; set; }

        public UserGroupMemberRoles Roles { get; set; }

        public UserGroupPermissions Permissions => GetPermissions();

        /// <summary>
        /// Reuses the cached object while its Role still equals Roles. After Roles changes, the
        /// next read builds a new UserGroupPermissions and replaces the cache.
        /// </summary>
        private UserGroupPermissions GetPermissions()
        {
            if (_permissions != null && _permissions.Role == Roles)
                return _permissions;

            return _permissions = new UserGroupPermissions(UserGroupId, UserId, Roles);
        }
    }
}
