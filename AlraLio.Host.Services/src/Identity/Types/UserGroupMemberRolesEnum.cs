/*
 * Publishes the UserGroupMemberRoles enum as a GraphQL enum and keeps the domain enum's name as
 * the schema type name.
 */
using GraphQL.Types;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Host.Services.Identity.Types
{
    public class UserGroupMemberRolesEnum : EnumerationGraphType<UserGroupMemberRoles>
    {
        public UserGroupMemberRolesEnum()
        {
            Name = nameof(UserGroupMemberRoles);
        }
    }
}
