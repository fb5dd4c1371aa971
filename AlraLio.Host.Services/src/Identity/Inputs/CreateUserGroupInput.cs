/*
 * Maps CreateUserGroupDto to a GraphQL input type: description and parentId may be null,
 * displayName is required, and members and mailAddresses are non-null lists of non-null items,
 * named from the DTO properties via FirstLower.
 */
using GraphQL.Types;
using System.Linq;

namespace AlraLio.Host.Services.Identity.Inputs
{
    public class CreateUserGroupInput : InputObjectGraphType<HostApi.Identity.CreateUserGroupDto>
    {
        public CreateUserGroupInput()
        {
            Field(x => x.Description, true);
            Field(x => x.DisplayName);
            Field<NonNullGraphType<ListGraphType<NonNullGraphType<UserGroupMemberInput>>>>(
                nameof(HostApi.Identity.CreateUserGroupDto.Members).FirstLower(), // query full qualified name
                resolve: x => x.Source.Members?.ToList());
            Field(x => x.ParentId, true);
            Field<NonNullGraphType<ListGraphType<NonNullGraphType<StringGraphType>>>>(
                nameof(HostApi.Identity.CreateUserGroupDto.MailAddresses).FirstLower(), // query full qualified name
                resolve: x => x.Source.MailAddresses);
        }
    }
}
