using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.ValueObjects
{
    /// <summary>
    /// Read-only permission answers derived from a nullable role. No role means no access, any role
    /// grants access, and only Administrator grants editing.
    /// </summary>
    public class UserGroupPermissions
    {
        public UserGroupPermissions(long userGroupId, long userId, UserGroupMemberRoles? role)
        {
            UserGroupId = userGroupId;
            UserId = userId;
            Role = role;
        }

        public long UserGroupId { get; private set; }
        public long UserId { get; private set; }
        public UserGroupMemberRoles? Role { get; private set; }
        public bool CanCreateChild 
        { 
            get 
            {
                // Compares the group id with RootUser.Id, which is 1. Example: group 1 with role
                // None gives CanCreateChild true, because 1 == RootUser.Id. A group id of 0 also
                // qualifies.
                return CanEdit || UserGroupId == RootUser.Id || UserGroupId == default;
            } 
        }
        public bool CanEdit 
        { 
            get 
            {
                // A null role and every role other than Administrator give false.
                return Role.HasValue && Role.Value == UserGroupMemberRoles.Administrator;
            } 
        }
        public bool HasAccess 
        { 
            get 
            {
                // Any role, including None, counts as access; only a missing role denies it.
                return Role.HasValue;
            } 
        }
    }
}
