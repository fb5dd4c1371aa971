/*
 * Data loader for UserGroup entities, built on GenericEntityLoader over the query context's
 * UserGroups set, passing FetchGraphQlOnlyRequesteds.Yes to the base.
 */
using AlraLio.Domain.Identity.Entities;
using AlraLio.Providers.GraphQL;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Identity.DataLoader
{
    public class UserGroupLoader : GenericEntityLoader<UserGroup>,
        IUserGroupLoader
    {
        public UserGroupLoader(
            IQueryContext context)
            : base(context.UserGroups,
                   FetchGraphQlOnlyRequesteds.Yes)
        {
        }
    }
}
