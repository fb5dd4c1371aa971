/*
 * Holds the identity for one scope: the current user, the current agent, the user's group
 * hierarchy and the entity group permissions. Each one is computed lazily on first read and then
 * cached in a Lazy. Users and agents come from every registered resolver, and the resolvers must
 * agree. The user groups depend on CurrentUser, so reading UserGroups also resolves the user.
 */
namespace AlraLio.Domain.Auth.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Abstractions.Patterns;
    using Core.DependencyInjection;
    using Core.Domain.Repositories;
    using Domain.Identity.Entities;
    using Domain.Identity.Repositories;
    using Domain.Identity.Services;
    using Microsoft.Extensions.DependencyInjection;
    using AlraLio.Domain.Agents.Entities;
    using AlraLio.Domain.Agents.Services;
    using AlraLio.Domain.Auth.Entities;

    public partial class AuthContext : IAuthContext
    {
        private readonly IRepository<UserGroup> _groups;
        private readonly IRepository<User> _users;
        private readonly IRepository<EntityUserGroupPermissions> _entityPermissions;
        private readonly IServiceAccessor _services;
        /// <summary>
        /// With the default Lazy mode each factory runs at most once per instance. If a factory
        /// throws, that exception is cached and rethrown on every later read.
        /// </summary>
        private readonly Lazy<User> _currentUser;
        private readonly Lazy<AgentInstance> _currentAgent;
        private readonly Lazy<IEnumerable<UserGroup>> _userGroups;
        private readonly Lazy<IEnumerable<EntityUserGroupPermissions>> _entityUserGroupPermissions;

        public User CurrentUser => _currentUser.Value;

        public AgentInstance CurrentAgent => _currentAgent.Value;

        public IEnumerable<UserGroup> UserGroups => _userGroups.Value;

        public IEnumerable<EntityUserGroupPermissions> EntityUserGroupPermissions => _entityUserGroupPermissions.Value;

        public AuthContext(IRepository<UserGroup> groups, IRepository<User> users,
            IRepository<EntityUserGroupPermissions> entityPermissions, IServiceAccessor services)
        {
            _groups = groups ?? throw new ArgumentNullException(nameof(groups));
            _users = users ?? throw new ArgumentNullException(nameof(users));
            _entityPermissions =
                entityPermissions ?? throw new ArgumentNullException(nameof(entityPermissions));
            _services = services ?? throw new ArgumentNullException(nameof(services));

            _currentUser = new Lazy<User>(() => GetCurrentUser());
            _currentAgent = new Lazy<AgentInstance>(() => GetCurrentAgent());
            _userGroups = new Lazy<IEnumerable<UserGroup>>(() => GetUserGroups());
            _entityUserGroupPermissions =
                new Lazy<IEnumerable<EntityUserGroupPermissions>>(() => GetEntityUserGroupPermissions());
        }

        private User GetCurrentUser()
        {
            // The query is deferred, so the resolvers run once for Count and again for
            // FirstOrDefault. Distinct merges resolvers that return equal users, so two resolvers
            // that agree on one user pass. Two different users throw.
            var resolved = _services.GetRequiredService<IEnumerable<ICurrentUserResolver>>()
                .Select(resolver => resolver.GetCurrentUser())
                .Where(x => x != null)
                .Distinct();

            if (resolved.Count() > 1)
                throw new Exception("Diferentes usuários identificados.");

            // Returns null when every resolver returns null.
            return resolved.FirstOrDefault();
        }

        private AgentInstance GetCurrentAgent()
        {
            // Works like GetCurrentUser: the deferred query runs the resolvers twice, equal agents
            // are merged, and distinct agents throw.
            var resolved = _services.GetRequiredService<IEnumerable<ICurrentAgentResolver>>()
                .Select(resolver => resolver.GetCurrentAgent())
                .Where(x => x != null)
                .Distinct();

            if (resolved.Count() > 1)
                throw new Exception("Diferentes agents identificados.");

            return resolved.FirstOrDefault();
        }

        private IEnumerable<UserGroup> GetUserGroups()
        {
            // When there is no current user the list stays empty, and GetHierarchy receives an
            // empty array.
            var ids = new List<long>();
            if (CurrentUser != null)
            {
                // Membership is loaded before UserGroupMembership is read to collect the group
                // ids.
                _users.LoadUserGroupMembership(CurrentUser);
                var groupMembershipKeys = CurrentUser.UserGroupMembership.Select(x => x.UserGroupId);
                ids.AddRange(groupMembershipKeys);
            }

            // Reading CurrentAgent forces its lazy resolution at this point, so conflicting agent
            // resolvers throw while the groups are loading. The comparison result is discarded.
            _ = CurrentAgent != null;

            return _groups.GetHierarchy(ids.ToArray());
        }
    }
}
