/*
 * Declares the GraphQL input for creating a user group: display name and description bound from
 * the DTO, plus mail addresses, an optional parent id and member entries.
 */
using GraphQL.Types;
using AlraLio.HostApi.Identity;

namespace AlraLio.Host.Services.Identity.Inputs
{
    public class CreateUserGroupInput : InputObjectGraphType<CreateUserGroupDto>
    {
        public CreateUserGroupInput()
        {
            Field(x => x.DisplayName);
            Field(x => x.Description);
            Field<ListGraphType<StringGraphType>>("mailAddresses");
            Field<IdGraphType>("parentId");
            Field<ListGraphType<UserGroupMemberInput>>("members");
        }
    }
}
