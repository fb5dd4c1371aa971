/*
 * Finds the agent instance behind the current HTTP request. If the request carries the
 * agent-to-host token header, the header value goes to the agent instance manager and its result
 * is returned; if not, the method returns null.
 */
using Microsoft.AspNetCore.Http;
using System;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Agents.Services;

namespace AlraLio.Host.Agents
{
    public class AgentInstanceContextResolver : ICurrentAgentResolver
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

        public AgentInstance GetCurrentAgent() => GetCurrent();

        private AgentInstance GetCurrent()
        {
            // A missing header gives null rather than an exception, so callers of GetCurrentAgent
            // must handle a null agent.
            if (_httpContext.HttpContext.Request.Headers.ContainsKey(HeaderKeyName))
            {
                var hasValue = _httpContext.HttpContext.Request.Headers[HeaderKeyName];
                // Blocks on the async lookup on each call, so every GetCurrentAgent
                // runs a new resolution and holds the request thread until it
                // finishes.
                return _agents.ResolveAsync(hasValue).GetAwaiter().GetResult();
            }
            return null;
        }
    }
}
