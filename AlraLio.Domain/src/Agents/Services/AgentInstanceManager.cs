/*
 * Stores and looks up agent instances through the generic manager base. Publishing creates or
 * edits the agent record for a server and issues a fresh agent-to-host token each time. Resolving
 * maps such a token back to its agent.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Agents.Builders;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Agents.Exceptions;
using System.Collections.Generic;

namespace AlraLio.Domain.Agents.Services
{
    public class AgentInstanceManager : Manager<AgentInstance, AgentInstanceBuilder>, IAgentInstanceManager
    {
        public AgentInstanceManager(IManagerServices<AgentInstance, AgentInstanceBuilder> services) : base(services)
        {
        }
        public async Task<AgentInstance> PublishAsync(string serverName, string ipAddress, string hostToAgentToken, string version, ICollection<string> endpoints)
        {
            var newAgentToHostToken = Guid.NewGuid().ToString();

            // An existing record matches only if its stored ServerName equals
            // serverName.ToLowerInvariant() exactly; otherwise a new record is created.
            return await EditOrCreateAsync(x => x.ServerName == serverName.ToLowerInvariant(), a =>
            {
                a.WithServerName(serverName);
                a.WithIpAddress(ipAddress);
                a.WithAgentToHostToken(newAgentToHostToken);
                a.WithHostToAgentToken(hostToAgentToken);
                a.WithPublishDate(DateTime.UtcNow);
                a.WithVersion(version);
                a.WithEndpoints(endpoints);
            });
        }

        /// <summary>
        /// Throws InvalidAgentTokenException instead of returning null when no agent holds the
        /// token.
        /// </summary>
        public async Task<AgentInstance> ResolveAsync(string agentToHostToken)
        {
            var agent = await Repository.FirstOrDefaultAsync(x => x.AgentToHostToken == agentToHostToken);

            if (agent is null)
            {
                throw new InvalidAgentTokenException();
            }

            return agent;
        }

    }
}
