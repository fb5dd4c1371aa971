/*
 * Describes a UserGroupMember for GraphQL. Ids, roles and permission flags come straight from the
 * member, while the user and userGroup fields resolve the related entities. In queries those
 * entities are fetched by id through entity loaders, which are created lazily. Inside a mutation,
 * a navigation object already attached to the member is returned instead, so it is not reloaded.
 */
using System;
using System.Threading.Tasks;
using GraphQL.Resolvers;
using GraphQL;
using GraphQL.Types;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Host.Services.Helpers;
using AlraLio.Providers.GraphQL.Helpers;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Identity.Types
{
    public class UserGroupMemberType : ObjectGraphType<UserGroupMember>
    {
        private readonly Lazy<IEntityLoader<User>> _users;
        private readonly Lazy<IEntityLoader<UserGroup>> _groups;

        /// <summary>
        /// The public constructor chains to the private one, so fields are registered before the
        /// loaders are assigned; the resolvers read the loaders only when a request runs.
        /// </summary>
        public UserGroupMemberType(Lazy<IEntityLoader<User>> users, Lazy<IEntityLoader<UserGroup>> groups) : this()
        {
            _users = users ?? throw new ArgumentNullException(nameof(users));
            _groups = groups ?? throw new ArgumentNullException(nameof(groups));
        }

        private UserGroupMemberType()
        {
            Name = nameof(UserGroupMember);

            Field(x => x.UserGroupId);
            Field(x => x.UserId);

            Field<UserType>().Name("user").ResolveAsync(GetUser);
            Field<UserGroupType>().Name("userGroup").ResolveAsync(GetUserGroup);

            Field<UserGroupMemberRolesEnum>().Name("roles").Resolve(x => x.Source.Roles);

            Field<BooleanGraphType, bool>()
                .Name("canCreateChild")
                .Resolve(context => context.Source.Permissions.CanCreateChild);

            Field<BooleanGraphType, bool>()
                .Name("canEdit")
                .Resolve(context => context.Source.Permissions.CanEdit);
        }

        private async Task<object> GetUserGroup(IResolveFieldContext<UserGroupMember> context)
        {
            // In a mutation the member may already carry its group, so that object is returned
            // directly; queries, or a null UserGroup, fall back to the loader.
            if (context.Operation.IsMutation() && context.Source.UserGroup != null)
            {
                return context.Source.UserGroup;
            }

            // Loaded by UserGroupId through the entity loader.
            return await _groups.Value.LoadByIdAsync(context.Source.UserGroupId);
        }

        private async Task<object> GetUser(IResolveFieldContext<UserGroupMember> context)
        {
            if (context.Operation.IsMutation() && context.Source.User != null)
            {
                return context.Source.User;
            }

            return await _users.Value.LoadByIdAsync(context.Source.UserId);
        }
    }
}
