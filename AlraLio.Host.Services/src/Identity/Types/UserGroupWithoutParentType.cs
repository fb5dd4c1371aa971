/*
 * Exposes a user group through GraphQL as an object type with its id, description, display name,
 * hierarchical path, members, users and mail addresses. The public constructor first runs the
 * private one, which registers every field, and then stores the injected dependencies that the
 * resolvers read only when a query executes. For mutations whose group already carries its
 * members, the member and user fields answer from that in-memory entity. Otherwise members come
 * from the member loader and users from the membership store.
 */
namespace AlraLio.Host.Services.Identity.Types
{
    using System;
    using System.Linq;
    using System.Security.Authentication;
    using GraphQL.Types;
    using AlraLio.Core.Domain.Repositories;
    using AlraLio.Domain.Auth.Services;
    using AlraLio.Domain.Identity.Entities;
    using AlraLio.Domain.Identity.Services;
    using AlraLio.Host.Services.Helpers;
    using AlraLio.Providers.GraphQL.Helpers;
    using AlraLio.Host.Services.Identity.DataLoader;

    public class UserGroupWithoutParentType : ObjectGraphType<UserGroup>
    {
        /// <summary>
        /// Held as Lazy so each repository or loader is created only when a resolver first reads
        /// its Value.
        /// </summary>
        private readonly Lazy<IRepository<User>> _users;
        private readonly Lazy<IRepository<UserGroupMember>> _memberships;
        private readonly Lazy<IUserGroupMemberLoader> _userGroupMemberLoader;
        private readonly IAuthContextAccessor _auth;
        private readonly IUserGroupAccessManager _userGroupAc;

        /// <summary>
        /// Chaining to this() defines the fields before the dependencies are set, which works
        /// because the resolver lambdas read these fields only at execution time; any null argument
        /// throws ArgumentNullException.
        /// </summary>
        public UserGroupWithoutParentType(
            Lazy<IRepository<User>> users,
            Lazy<IRepository<UserGroupMember>> memberships,
            Lazy<IUserGroupMemberLoader> userGroupMemberLoader,
            IUserGroupAccessManager userGroupAc,
            IAuthContextAccessor auth): this()
        {
            this._users = users ?? throw new ArgumentNullException(nameof(users));
            this._memberships = memberships ?? throw new ArgumentNullException(nameof(memberships));
            this._userGroupMemberLoader = userGroupMemberLoader ?? throw new ArgumentNullException(nameof(userGroupMemberLoader));
            this._userGroupAc = userGroupAc ?? throw new ArgumentNullException(nameof(userGroupAc));
            this._auth = auth ?? throw new ArgumentNullException(nameof(auth));
        }

        private UserGroupWithoutParentType()
        {
            this.Name = nameof(UserGroupWithoutParentType);
            
            this
                .Field<IdGraphType>()
                .Name("id")
                .Resolve(x => x.Source.Id);

            this.Field(x => x.Description);
            this.Field(x => x.DisplayName);

            // Publishes the Path of the group's Hid as a plain string.
            this.Field<StringGraphType>()
                .Name("hid")
                .Description("Identificador hierárquico do grupo")
                .Resolve(x => x.Source.Hid.Path);

            this
                .Field<ListGraphType<UserGroupMemberType>>()
                .Name("members")
                .ResolveAsync(async context =>
                {
                    // When a mutation already returned the group with Members attached, they are
                    // passed through without calling the loader.
                    if (context.Operation.IsMutation() == true && context.Source.Members != null)
                    {
                        return context.Source.Members;
                    }

                    return await this._userGroupMemberLoader.Value.LoadUserGroupMembersAsync(context.Source.Id);
                });

            this
                .Field<ListGraphType<UserType>>()
                .Name("users")
                .Resolve(context =>
                {
                    if (context.Operation.IsMutation() == true && context.Source.Members != null)
                    {
                        var users = context.Source.Members.Select(x => x.User).ToList();
                        // If even one member lacks its User, for example one of three, the whole
                        // list is rebuilt by looking users up by the members' UserId values.
                        if (users.All(x => x != null) == true)
                        {
                            return users;
                        }

                        var userIds = context.Source.Members.Select(x => x.UserId).ToList();
                        return this._users.Value.Find(x => userIds.Contains(x.Id));
                    }

                    // For queries, or when Members is null, users are read through the membership
                    // rows that point to this group.
                    return this._memberships.Value.Store
                        .Where(x => x.UserGroupId == context.Source.Id)
                        .Select(x => x.User)
                        .ToList();                    
                });

            this
                .Field<ListGraphType<StringGraphType>>()
                .Name("mailAddresses")
                .Resolve(context=> context.Source.MailsAddresses);
        }
    }
}
