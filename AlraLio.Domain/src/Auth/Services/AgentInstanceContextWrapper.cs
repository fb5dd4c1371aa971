/*
 * Serves IAgentInstanceContext by reading CurrentAgent from the auth context on each access, so
 * the wrapper keeps no agent state of its own.
 */
namespace AlraLio.Domain.Auth.Services
{
    using System;
    using Core.DependencyInjection;
    using Domain.Agents.Entities;
    using Domain.Agents.Services;
    using Domain.Identity.Services;

    public class AgentInstanceContextWrapper : IAgentInstanceContext
    {
        private readonly IAuthContextAccessor _auth;

        public AgentInstanceContextWrapper(IAuthContextAccessor auth)
        {
            // A null accessor is rejected at construction, so later reads never meet a null _auth.
            _auth = auth ?? throw new ArgumentNullException(nameof(auth));
        }

        public AgentInstance CurrentAgentInstance => _auth.Context.CurrentAgent;
    }
}
