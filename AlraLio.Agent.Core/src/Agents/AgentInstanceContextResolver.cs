/*
 * Exposes the agent instance held in the process-wide static context, read anew on each access.
 */
using AlraLio.Abstractions.Patterns;
using AlraLio.Domain.Agents.Services;

namespace AlraLio.Agent.Core.Agents
{
    public class AgentInstanceContextResolver : IAgentInstanceContext
    {
        public AlraLio.Domain.Agents.Entities.AgentInstance CurrentAgentInstance { get => Singleton<StaticAgentInstanceContext>.Instance.CurrentAgentInstance; }
    }
}
