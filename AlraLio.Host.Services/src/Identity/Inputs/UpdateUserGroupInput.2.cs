/*
 * Declares the GraphQL input for updating a user group: display name, description, mail addresses,
 * ids of members to remove, and member entries to add or update.
 */
using GraphQL.Types;
using AlraLio.HostApi.Identity;

namespace AlraLio.Host.Services.Identity.Inputs
{
    public class UpdateUserGroupInput : InputObjectGraphType<UpdateUserGroupDto>
    {
        public UpdateUserGroupInput()
        {
            Field(x => x.DisplayName);
            Field(x => x.Description);
            Field<ListGraphType<StringGraphType>>("mailAddresses");
            Field<ListGraphType<IdGraphType>>("removeMembers");
            Field<ListGraphType<UserGroupMemberInput>>("addOrUpdateMembers");
        }
    }
}
