using Microsoft.AspNetCore.Http;
using System;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Agents.Services;

namespace AlraLio.Host.Agents
{
    public class AgentInstanceContextResolver : IAgentInstanceContext
    {
        public const string HeaderKeyName = "X-TF-AgentToHostToken";
        private readonly IHttpContextAccessor _httpContext;
        private readonly IAgentInstanceManager _agents;

        public AgentInstanceContextResolver(IHttpContextAccessor httpContext,
                                            IAgentInstanceManager agents)
        {
            _httpContext = httpContext ?? throw new ArgumentNullException(nameof(httpContext));
            _agents = agents ?? throw new ArgumentNullException(nameof(agents));
        }

        public AgentInstance CurrentAgentInstance { get => GetCurrent(); }

        private AgentInstance GetCurrent()
        {
            // Without the header the result is null, so callers must treat null as "not an agent
            // call".
            if (_httpContext.HttpContext.Request.Headers.ContainsKey(HeaderKeyName))
            {
                var hasValue = _httpContext.HttpContext.Request.Headers[HeaderKeyName];
                // Blocks on the async lookup on each property read, so every access to
                // CurrentAgentInstance runs a new resolution and holds the request thread until it
                // finishes.
                return _agents.ResolveAsync(hasValue).GetAwaiter().GetResult();
            }
            return null;
        }
    }
}
