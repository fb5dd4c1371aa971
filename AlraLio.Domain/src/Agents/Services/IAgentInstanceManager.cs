/*
 * Publishes an agent instance from its server, address, token, version and endpoints, and resolves
 * an agent from an agent-to-host token.
 */
using AlraLio.Domain.Agents.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlraLio.Domain.Agents.Services
{
    public interface IAgentInstanceManager
    {
        Task<AgentInstance> PublishAsync(string serverName, string ipAddress, string hostToAgentToken, string version, ICollection<string> endpoints);
        Task<AgentInstance> ResolveAsync(string agentToHostToken);
    }
}
