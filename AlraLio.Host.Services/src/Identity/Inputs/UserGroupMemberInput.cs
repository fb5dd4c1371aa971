/*
 * Input type for one group member: a required userId and a non-null list of non-null roles from
 * UserGroupMemberRolesEnum, named after the DTO's Roles property.
 */
using GraphQL.Types;
using System.Linq;
using AlraLio.HostApi.Identity;

namespace AlraLio.Host.Services.Identity.Inputs
{
    public class UserGroupMemberInput : InputObjectGraphType<UserGroupMemberDto>
    {
        public UserGroupMemberInput()
        {
            Field<NonNullGraphType<ListGraphType<NonNullGraphType<UserGroupMemberRolesEnum>>>>(
                nameof(UserGroupMemberDto.Roles).FirstLower(),
                resolve: x => x.Source.Roles?.ToList());
            Field(x => x.UserId);
        }
    }
}
