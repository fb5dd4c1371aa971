/*
 * Exposes a UserGroup entity as a GraphQL object type. Scalar properties are mapped directly,
 * while related groups, members, users and the current user's access are resolved through injected
 * repositories, loaders and access services. The public constructor first runs the private one,
 * which registers the fields, and then stores the dependencies. The resolvers read those
 * dependencies only when a query executes, by which time they are set. Most dependencies are
 * wrapped in Lazy, so each is created only when a resolver that needs it runs.
 */
using System;
using System.Linq;
using GraphQL.Types;
using GraphQL;
using GraphQL.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Host.Services.Identity.DataLoader;
using AlraLio.Host.Services.Helpers;
using AlraLio.Providers.GraphQL.Helpers;
using AlraLio.Domain.Auth.Services;

namespace AlraLio.Host.Services.Identity.Types
{
    public class UserGroupType : ObjectGraphType<UserGroup>
    {
        private readonly Lazy<IRepository<UserGroup>> _groups;
        private readonly Lazy<IRepository<User>> _users;
        private readonly Lazy<IRepository<UserGroupMember>> _memberships;
        private readonly Lazy<IUserContext> _userContext;
        private readonly Lazy<IUserGroupAccessControl> _accessControl;
        private readonly Lazy<IUserGroupMemberLoader> _userGroupMemberLoader;
        private readonly Lazy<IUserGroupLoader> _userGroups;
        private readonly IAuthContextAccessor _auth;
        private readonly IUserGroupAccessManager _userGroupAc;

        /// <summary>
        /// A null argument throws ArgumentNullException naming that parameter, so a missing
        /// dependency fails here rather than later inside a resolver.
        /// </summary>
        public UserGroupType(
            Lazy<IRepository<UserGroup>> groups,
            Lazy<IRepository<User>> users,
            Lazy<IRepository<UserGroupMember>> memberships,
            Lazy<IUserContext> userContext,
            Lazy<IUserGroupAccessControl> accessControl,
            Lazy<IUserGroupMemberLoader> userGroupMemberLoader,
            Lazy<IUserGroupLoader> userGroups,
            IUserGroupAccessManager userGroupAc,
            IAuthContextAccessor auth) : this()
        {
            _groups = groups ?? throw new ArgumentNullException(nameof(groups));
            _users = users ?? throw new ArgumentNullException(nameof(users));
            _memberships = memberships ?? throw new ArgumentNullException(nameof(memberships));
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _userGroupMemberLoader = userGroupMemberLoader ?? throw new ArgumentNullException(nameof(userGroupMemberLoader));
            _userGroups = userGroups ?? throw new ArgumentNullException(nameof(userGroups));
            _userGroupAc = userGroupAc ?? throw new ArgumentNullException(nameof(userGroupAc));
            _auth = auth ?? throw new ArgumentNullException(nameof(auth));
        }

        private UserGroupType()
        {
            // The schema name of this GraphQL type is the literal class name.
            Name = nameof(UserGroupType);

            Field<IdGraphType>()
                .Name("id")
                .Resolve(x => x.Source.Id);

            Field(x => x.Description);

            Field(x => x.DisplayName);

            // The hierarchical id is exposed as its Path string rather than as the value object.
            Field<StringGraphType>()
                .Name("hid")
                .Description("Identificador hierárquico do grupo")
                .Resolve(x => x.Source.Hid.Path);

            Field<UserGroupType>()
                .Name("parent")
                .ResolveAsync(async context =>
                {
                    // A group without a ParentId resolves to null without calling the loader.
                    return context.Source.ParentId.HasValue
                        ? await _userGroups.Value.LoadByIdAsync(context.Source.ParentId.Value)
                        : null;
                });

            Field<IdGraphType>()
                .Name("parentId")
                .Resolve(x => x.Source.ParentId);

            Field<IdGraphType>()
                .Name("rootBranchId")
                .Resolve(x => x.Source.RootBranchId);

            Field<ListGraphType<UserGroupMemberType>>()
                .Name("members")
                .ResolveAsync(async context =>
                {
                    // During a mutation, members already attached to the entity are returned as
                    // they are. In queries, or when Members is null, they are fetched through the
                    // loader by the group's Id.
                    return context.Operation.IsMutation() && context.Source.Members != null 
                        ? context.Source.Members
                        : await _userGroupMemberLoader.Value.LoadUserGroupMembersAsync(context.Source.Id);
                });

            Field<ListGraphType<UserType>>()
                .Name("users")
                .Resolve(context =>
                {
                    if (context.Operation.IsMutation() && context.Source.Members != null)
                    {
                        var users2 = context.Source.Members.Select(x => x.User).ToList();

                        // The attached members' User objects are returned only when every one is
                        // loaded. A single null User makes the code look all users up again by
                        // their UserIds.
                        if (users2.All(x => x != null))
                        {
                            return users2;
                        }
    
                        var userIds = context.Source.Members.Select(x => x.UserId).ToList();
                        return _users.Value.Find(x => userIds.Contains(x.Id));
                    }

                    // Outside mutations, or when Members is null, users come from the membership
                    // store filtered by this group's Id, with each row projected to its User.
                    return _memberships.Value.Store
                        .Where(x => x.UserGroupId == context.Source.Id)
                        .Select(x => x.User)
                        .ToList();
                });

            Field<ListGraphType<UserGroupType>>()
                .Name("parents")
                .ResolveAsync(async context =>
                {
                    // Ancestors are requested in one loader call keyed by the hierarchical id.
                    return await _userGroups.Value.LoadParentsByHidAsync(context.Source.Hid);
                });
            
            Field<UserGroupAccessType, UserGroupAccess>("default")
                .Name("currentUser")
                .Resolve(ctx =>
                {
                    // Takes the current user's access entries and keeps the first one for this
                    // group. When none matches, a UserGroupAccess is built from the group with an
                    // empty member array, so this field does not resolve to null.
                    var current = _userGroupAc.GetByUser(_auth.Context.CurrentUser)
                        .FirstOrDefault(x => x.UserGroupId == ctx.Source.Id);

                    return current ?? new UserGroupAccess(ctx.Source, Array.Empty<UserGroupMember>());
                });

            Field<ListGraphType<StringGraphType>>()
                .Name("mailAddresses")
                .Resolve(context =>
                {
                    // The entity's MailsAddresses collection is returned unchanged.
                    return context.Source.MailsAddresses;
                });
        }
    }
}
