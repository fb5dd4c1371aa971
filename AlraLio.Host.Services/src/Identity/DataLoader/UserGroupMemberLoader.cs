/*
 * Data loader for UserGroupMember entities, built on GenericEntityLoader over the query context's
 * UserGroupMembers set, passing FetchGraphQlOnlyRequesteds.Yes to the base.
 */
using AlraLio.Domain.Identity.Entities;
using AlraLio.Providers.GraphQL;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Identity.DataLoader
{
    public class UserGroupMemberLoader : GenericEntityLoader<UserGroupMember>,
        IUserGroupMemberLoader
    {
        public UserGroupMemberLoader(
            IQueryContext context)
            : base(context.UserGroupMembers,
                   FetchGraphQlOnlyRequesteds.Yes)
        {
        }
    }
}
