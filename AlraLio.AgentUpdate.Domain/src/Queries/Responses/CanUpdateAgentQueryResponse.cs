/*
 * Result of the update eligibility query: true only when both checks passed.
 */
namespace AlraLio.AgentUpdate.Domain.Queries.Responses
{
    public class CanUpdateAgentQueryResponse
    {
        public bool CanUpdate { get; set; }
    }
}
