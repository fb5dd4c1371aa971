/*
 * Describes one group member entry, used by both create and update inputs; roles and userId are
 * non-null, so an entry missing either is rejected.
 */
using GraphQL.Types;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.HostApi.Identity;

namespace AlraLio.Host.Services.Identity.Inputs
{
    public class UserGroupMemberInput : InputObjectGraphType<UserGroupMemberDto>
    {
        public UserGroupMemberInput()
        {
            Field<NonNullGraphType<UserGroupMemberRolesEnum>>("roles");
            Field<NonNullGraphType<IdGraphType>>("userId");
        }
    }
}
