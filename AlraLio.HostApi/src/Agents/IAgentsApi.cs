/*
 * Async operations that publish an agent instance or fetch one by server name.
 */
using System.Threading.Tasks;

namespace AlraLio.HostApi.Agents
{
    public interface IAgentsApi
    {
        Task<AgentInstanceDto> PublishAsync(PublishAgentInstanceDto data);


        Task<AgentInstanceDto> GetByServerNameAsync(string serverName);
    }
}
