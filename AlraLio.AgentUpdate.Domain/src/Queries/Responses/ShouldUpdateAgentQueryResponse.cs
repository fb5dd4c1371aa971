/*
 * Result that is true when the host and agent versions differ.
 */
namespace AlraLio.AgentUpdate.Domain.Queries.Responses
{
    public class ShouldUpdateAgentQueryResponse
    {
        public bool ShouldUpdate { get; set; }
    }
}
