/*
 * Maps UpdateUserGroupDto to the input type of updateUserGroup. Description and displayName may be
 * null, while addOrUpdateMembers, removeMembers (ids) and mailAddresses are declared as non-null
 * lists of non-null items, with names taken from the DTO property names via FirstLower.
 */
using GraphQL.Types;
using System.Linq;

namespace AlraLio.Host.Services.Identity.Inputs
{
    public class UpdateUserGroupInput : InputObjectGraphType<HostApi.Identity.UpdateUserGroupDto>
    {
        public UpdateUserGroupInput()
        {
            Field(x => x.Description, true);
            Field(x => x.DisplayName, true);
            Field<NonNullGraphType<ListGraphType<NonNullGraphType<UserGroupMemberInput>>>>(
                name: nameof(HostApi.Identity.UpdateUserGroupDto.AddOrUpdateMembers).FirstLower(),
                resolve: context => context.Source.AddOrUpdateMembers?.ToList());
            Field<NonNullGraphType<ListGraphType<NonNullGraphType<IdGraphType>>>>(
               nameof(HostApi.Identity.UpdateUserGroupDto.RemoveMembers).FirstLower(), // query full qualified name
               resolve: x => x.Source.RemoveMembers);
            Field<NonNullGraphType<ListGraphType<NonNullGraphType<StringGraphType>>>>(
                  nameof(HostApi.Identity.UpdateUserGroupDto.MailAddresses).FirstLower(), // query full qualified name
                  resolve: x => x.Source.MailAddresses);
        }
    }
}
