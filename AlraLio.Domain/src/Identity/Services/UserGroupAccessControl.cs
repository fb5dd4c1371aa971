/*
 * Creates, updates and removes user group memberships through the membership manager. It answers
 * role and membership questions from access records returned by
 * IUserGroupAccessManager.GetByUserId, rebuilt as UserGroupMember objects. The current user's
 * memberships are loaded once per instance, the first time a CheckCurrentUser method reads them,
 * and are then reused by those checks, which throw NotAllowedException when a required permission
 * is missing. Several paths block on tasks with WaitAndGetResult instead of awaiting them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Core.Domain.Services;

namespace AlraLio.Domain.Identity.Services {
    public class UserGroupAccessControl : IUserGroupAccessControl {
        private readonly IUserContext _userContext;
        private readonly IManager<UserGroupMember, UserGroupMemberBuilder> _members;
        private readonly IUserGroupAccessManager _userGroupAccess;
        /// <summary>
        /// Needs a non-null current user when first read; the result then stays fixed for this
        /// instance even if memberships change later.
        /// </summary>
        private readonly Lazy<IEnumerable<UserGroupMember>> _currentUserMembership;

        public UserGroupAccessControl(IUserContext userContext, IManager<UserGroupMember, UserGroupMemberBuilder> members, IUserGroupAccessManager userGroupAccess) {
            _userContext = userContext;
            _members = members;
            _userGroupAccess = userGroupAccess ?? throw new ArgumentNullException(nameof(userGroupAccess));
            _currentUserMembership = new Lazy<IEnumerable<UserGroupMember>>(() => GetUserGroupMembershipsByUserIdAsync(_userContext.CurrentUser.Id).WaitAndGetResult());
        }
        
        public UserGroupMember AddMembership(UserGroup userGroup, User user, UserGroupMemberRoles roles) {
            if (userGroup == null) throw new ArgumentNullException(nameof(userGroup));
            if (user == null) throw new ArgumentNullException(nameof(user));

            return AddMembership(userGroup.Id, user.Id, roles);
        }

        public UserGroupMember AddMembership(long userGroupId, long userId, UserGroupMemberRoles roles) {
            return _members.Create(i => {
                i.WithRoles(roles);
                i.WithUserId(userId);
                i.WithUserGroupId(userGroupId);
            });
        }

        /// <summary>
        /// Edits the roles of the existing row when one matches the user and group pair, and
        /// otherwise creates a new membership; the existence check and the write are separate
        /// repository calls.
        /// </summary>
        public UserGroupMember AddOrUpdateMembership(long userGroupId, long userId, UserGroupMemberRoles roles) {
            System.Linq.Expressions.Expression<Func<UserGroupMember, bool>> exp = x => x.UserId == userId && x.UserGroupId == userGroupId;
            if (_members.Repository.Any(exp)) {
                return _members.EditAsync(exp, i => i.WithRoles(roles)).WaitAndGetResult();
            }

            return AddMembership(userGroupId, userId, roles);
        }

        public UserGroupMember AddOrUpdateMembership(UserGroup userGroup, User user, UserGroupMemberRoles roles)
            => AddOrUpdateMembership(userGroup.Id, user.Id, roles);

        /// <summary>
        /// With no user ids, the predicate matches no row.
        /// </summary>
        public void RemoveMembership(long userGroupId, params long[] userIds) {
            _members.Repository.Remove(x => x.UserGroupId == userGroupId && userIds.Contains(x.UserId));
        }

        public Task<bool> UserHasRoleAsync(UserGroup userGroup, User user, UserGroupMemberRoles role)
            => UserHasRoleAsync(userGroup.Id, user.Id, role);

        /// <summary>
        /// HasFlag needs every bit of role to be set, so a role value combining two flags matches
        /// only members holding both.
        /// </summary>
        public async Task<bool> UserHasRoleAsync(long userGroupId, long userId, UserGroupMemberRoles role) {
            IEnumerable<UserGroupMember> ret = await GetUserGroupMembershipsByUserIdAsync(userId);
            return ret.Any(x => x.UserGroupId == userGroupId && x.Roles.HasFlag(role));
        }

        public async Task<bool> UserIsMemberAsync(long userGroupId, long userId) {
            IEnumerable<UserGroupMember> ret = await GetUserGroupMembershipsByUserIdAsync(userId);
            return ret.Any(x => x.UserGroupId == userGroupId);
        }

        public Task<bool> UserIsMemberAsync(UserGroup userGroup, User user)
            => UserIsMemberAsync(userGroup.Id, user.Id);

        /// <summary>
        /// Contains no await, so it completes synchronously. Each map value is a deferred Select
        /// that builds new UserGroupMember objects on every enumeration and maps a null Role to the
        /// default roles value.
        /// </summary>
        public async Task<IDictionary<long, IEnumerable<UserGroupMember>>> GetUserGroupMembershipMapByUserIdAsync(IEnumerable<long> ids) {
            IDictionary<long, IEnumerable<ValueObjects.UserGroupAccess>> intermediate = _userGroupAccess.GetByUserId(ids.ToArray());
            var result = new Dictionary<long, IEnumerable<UserGroupMember>>();

            foreach (KeyValuePair<long, IEnumerable<ValueObjects.UserGroupAccess>> entry in intermediate) {
                result[entry.Key] = entry.Value.Select(x => new UserGroupMember {
                    Roles = x.Role.GetValueOrDefault(),
                    UserGroupId = x.UserGroupId,
                    UserId = entry.Key
                });
            }

            return result;
        }

        /// <summary>
        /// If the map has no entry for userId, the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public async Task<IEnumerable<UserGroupMember>> GetUserGroupMembershipsByUserIdAsync(long userId) {
            IDictionary<long, IEnumerable<UserGroupMember>> ret = await GetUserGroupMembershipMapByUserIdAsync(new[] { userId });
            return ret[userId];
        }

        public void CheckCurrentUserCanCreateChildGroup(long parentId) {
            //grupos root
            if (parentId == 1 || parentId == 0) return;

            CheckCurrentUserCanEdit(parentId);
        }

        public void CheckCurrentUserCanEdit(long userGroupId) {
            // Uses the first cached membership for the group; having no membership gives false and
            // so leads to the exception.
            UserGroupMember membership =_currentUserMembership.Value.FirstOrDefault(x => x.UserGroupId == userGroupId);
            bool result = membership?.Permissions.CanEdit ?? false;
            if (!result) throw new NotAllowedException("Você não possui permissões de edição no grupo");
        }

        public void CheckCurrentUserHasAccess(params long[] userGroupIds) {
            // Every requested group needs a cached membership with HasAccess; an empty id list
            // passes because All returns true when there are no elements.
            bool result = userGroupIds.All(x => _currentUserMembership.Value.Any(y => y.UserGroupId == x && y.Permissions.HasAccess));
            if (!result) throw new NotAllowedException("Você não possui permissões de acesso a um ou mais grupos necessários");
        }
    }
}
