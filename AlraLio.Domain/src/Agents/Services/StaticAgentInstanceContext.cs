/*
 * Exposes a settable current agent instance on a type that derives from Singleton of itself.
 */
using AlraLio.Abstractions.Patterns;
using AlraLio.Domain.Agents.Entities;

namespace AlraLio.Domain.Agents.Services
{
    public class StaticAgentInstanceContext : Singleton<StaticAgentInstanceContext>, IAgentInstanceContext
    {
        public AgentInstance CurrentAgentInstance { get ; set ; }
    }
}
