/*
 * Describes how one user reaches one group. It records the group id, the access type and the
 * effective role, all computed once at construction from the group's hierarchy path and the user's
 * memberships. GetPermissions turns the stored role into a permissions object that answers edit,
 * create-child and access questions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.ValueObjects
{
    public class UserGroupAccess 
    {
        public UserGroupAccess()
        { }

        /// <summary>
        /// Type and role come from the same group and memberships. A user with no memberships on
        /// the path gets type Branch and role null.
        /// </summary>
        public UserGroupAccess(UserGroup group, IEnumerable<UserGroupMember> membership)
        {
            UserGroupId = group.Id;
            Type = GetAccessType(group, membership);
            Role = GetRole(group, membership);
        }

        public long UserGroupId { get; set; }
        public UserGroupAccessType Type { get; set; }
        public UserGroupMemberRoles? Role { get; set; }

        public UserGroupPermissions GetPermissions()
        {
            // UserId is passed as 0 because this object holds no user; callers must not rely on
            // that field.
            return new UserGroupPermissions(UserGroupId, 0, Role);
        }

        /// <summary>
        /// Takes the roles from memberships anywhere on the group's hierarchy path. With one
        /// distinct role it is returned; with several, Administrator wins if present, otherwise
        /// None (a viewer). No matching membership gives null, meaning no access.
        /// </summary>
        private static UserGroupMemberRoles? GetRole(UserGroup group, IEnumerable<UserGroupMember> membership)
        {
           // Deferred query: Any, Count and First each enumerate membership again. Example: roles
           // None and Administrator on the path give two distinct values, so the result is
           // Administrator.
           var roles = membership
            .Where(x => group.Hid.Ids.Values.Contains(x.UserGroupId))
            .Select(x => x.Roles)
            .Distinct();

           if (roles.Any() ==  false)
                return null;
           if (roles.Count() == 1) 
                return roles.First();

            return (roles.Contains(UserGroupMemberRoles.Administrator)) ? (UserGroupMemberRoles?)UserGroupMemberRoles.Administrator : (UserGroupMemberRoles?)UserGroupMemberRoles.None;
        }

        private static UserGroupAccessType GetAccessType(UserGroup group, IEnumerable<UserGroupMember> membership)
        {
            // Checked first so that a membership on the group itself is reported as explicit even
            // when the path test below would also match.
            if (membership.Any(x => x.UserGroupId == group.Id))
                return UserGroupAccessType.Explicity;

            // A membership anywhere on the group's hierarchy path, such as an ancestor, makes the
            // access implicit. For path 1/4/9 viewed from group 9, a membership on group 4 gives
            // Implicity.
            if (membership.Any(x => group.Hid.Ids.Values.Contains(x.UserGroupId))) 
                return UserGroupAccessType.Implicity;


            // Also the result when the user has no matching membership at all.
            return UserGroupAccessType.Branch;
        }
    }
}
