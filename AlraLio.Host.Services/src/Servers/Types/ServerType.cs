/*
 * Maps a server entity to its GraphQL output fields. It adds the server's group permissions, the
 * current user's rights on it and the matching agent instance. The repository and user context
 * arrive as Lazy values and are resolved on first use inside a resolver.
 */
using System;
using System.Linq;
using GraphQL;
using GraphQL.Types;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Servers.Entities;
using AlraLio.Host.Services.Agents.DataLoader;
using AlraLio.Host.Services.Agents.Type;

namespace AlraLio.Host.Services.Servers.Types
{
    internal class ServerType : ObjectGraphType<Server>
    {
        private readonly Lazy<IRepository<Server>> _repository;
        private readonly Lazy<IUserContext> _userContext;
        private readonly IAgentInstanceLoader _agents;

        public ServerType(Lazy<IRepository<Server>> repository, Lazy<IUserContext> userContext, IAgentInstanceLoader agents)
            : this()
        {
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
            _agents = agents ?? throw new ArgumentNullException(nameof(agents));
        }

        public ServerType()
        {
            Field<IdGraphType>("Id")
                .Resolve(x => x.Source.Id);

            Field<StringGraphType>("Name")
                .Resolve(x => x.Source.Name);

            Field<StringGraphType>("Description")
                .Resolve(x => x.Source.Description);

            Field<ListGraphType<ServerUserGroupPermissionsType>>("UserGroupPermissions")
                .Resolve(GetUserGroupPermissions);

            // Pairs the server with the current user so ServerUserMetaType can ask for that user's
            // rights on this server.
            Field<ServerUserMetaType, (Server server, User user)>("currentUser")
                 .Resolve(context => (context.Source, _userContext.Value.CurrentUser));

            // Looks up the agent instance by passing the server's Name to the agent loader.
            Field<AgentInstanceType, AgentInstance>("agentInstance")
                 .ResolveAsync(context => _agents.LoadAgentByServerNameOrIPAddressAsync(context.Source.Name));
        }

        /// <summary>
        /// Uses the permissions already loaded on the entity; when that collection is null, they
        /// are queried from the repository store by the server's Id.
        /// </summary>
        private object GetUserGroupPermissions(IResolveFieldContext<Server> context)
        {
            if (context.Source.UserGroupPermissions != null)
                return context.Source.UserGroupPermissions;

            return _repository.Value.Store
                .Where(x => x.Id == context.Source.Id)
                .SelectMany(x => x.UserGroupPermissions)
                .ToList();
        }
    }
}
