/*
 * Exposes the current agent instance.
 */
using AlraLio.Domain.Agents.Entities;

namespace AlraLio.Domain.Agents.Services
{
    public interface IAgentInstanceContext
    {
        AgentInstance CurrentAgentInstance { get; }
    }
}
