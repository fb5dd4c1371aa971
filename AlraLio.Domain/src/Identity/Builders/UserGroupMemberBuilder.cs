/*
 * Fills in a user group member: the user id, the owning group together with its id, and roles that
 * can either be replaced outright or combined one flag at a time.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Builders
{
    public class UserGroupMemberBuilder: EntityBuilder<UserGroupMember>
    {
        public UserGroupMemberBuilder(IEntityBuilderServices<UserGroupMember> services): base(services){ }

        public UserGroupMemberBuilder WithUserId(long userId)
        {
            Instance.UserId = userId;
            return this;
        }

        /// <summary>
        /// Sets both the navigation property and the foreign key taken from the given group's Id.
        /// </summary>
        public UserGroupMemberBuilder WithUserGroup(UserGroup userGroup)
        {
            Instance.UserGroup = userGroup;

            return WithUserGroupId(userGroup.Id);
        }

        public UserGroupMemberBuilder WithUserGroupId(long userGroupId)
        {
            Instance.UserGroupId = userGroupId;
            return this;
        }

        /// <summary>
        /// Combines with the existing roles by bitwise OR: if Roles already holds one flag and
        /// another is passed, both stay set. WithRoles would keep only the new value.
        /// </summary>
        public UserGroupMemberBuilder WithRole(UserGroupMemberRoles role)
        {
            Instance.Roles |= role;
            return this;
        }

        public UserGroupMemberBuilder WithRoles(UserGroupMemberRoles roles)
        {
            Instance.Roles = roles;
            return this;
        }
    }
}
