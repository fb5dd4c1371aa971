/*
 * Builds an AgentInstanceContext from only the DTO's token, so a null token throws.
 */
using AlraLio.HostApi;

namespace AlraLio.HostApi.Agents
{
    public static class AgentInstanceDtoExtensions
    {
        public static AgentInstanceContext ToAgentInstanceContext(this AgentInstanceDto dto)
            => new AgentInstanceContext(dto.AgentToHostToken);
    }
}
