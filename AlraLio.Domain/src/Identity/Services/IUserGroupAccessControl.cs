/*
 * User group membership and role checks. Membership writes, membership lookups by user id, and the
 * current-user checks for creating child groups and editing are all marked obsolete. They point to
 * the group builder or to IUserGroupAccess instead. Only the async role and membership queries
 * carry no obsolete mark.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Domain.Identity.Entities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlraLio.Domain.Identity.Services
{
    public interface IUserGroupAccessControl
    {
        [Obsolete("utilizar builder de grupos para vincular membros")]
        UserGroupMember AddMembership(long userGroupId, long userId, UserGroupMemberRoles roles);
        [Obsolete("utilizar builder de grupos para vincular membros")]
        UserGroupMember AddMembership(UserGroup userGroup, User user, UserGroupMemberRoles roles);
        [Obsolete("utilizar builder de grupos para vincular membros")]
        UserGroupMember AddOrUpdateMembership(long userGroupId, long userId, UserGroupMemberRoles roles);
        [Obsolete("utilizar builder de grupos para vincular membros")]
        UserGroupMember AddOrUpdateMembership(UserGroup userGroup, User user, UserGroupMemberRoles roles);
        [Obsolete("utilizar builder de grupos para vincular membros")]
        void RemoveMembership(long userGroupId, params long[] userIds);

        /// <summary>
        /// The role argument is a UserGroupMemberRoles flags value, so a caller can pass None or
        /// Administrator.
        /// </summary>
        Task<bool> UserHasRoleAsync(long userGroupId, long userId, UserGroupMemberRoles role);
        Task<bool> UserHasRoleAsync(UserGroup userGroup, User user, UserGroupMemberRoles role);
        Task<bool> UserIsMemberAsync(long userGroupId, long userId);
        Task<bool> UserIsMemberAsync(UserGroup userGroup, User user);

        [Obsolete("Utilizar IUserGroupAccess.GetByUserId")]
        Task<IDictionary<long, IEnumerable<UserGroupMember>>> GetUserGroupMembershipMapByUserIdAsync(IEnumerable<long> ids);
        [Obsolete("Utilizar IUserGroupAccess.GetByUserId")]
        Task<IEnumerable<UserGroupMember>> GetUserGroupMembershipsByUserIdAsync(long userId);


        [Obsolete("Utilizar IUserGroupAccess.CheckUserCanCreateChildGroup")]
        void CheckCurrentUserCanCreateChildGroup(long parentId);

        [Obsolete("Utilizar IUserGroupAccess.CheckUserCanEdit")]
        void CheckCurrentUserCanEdit(long userGroupId);
    }
}
