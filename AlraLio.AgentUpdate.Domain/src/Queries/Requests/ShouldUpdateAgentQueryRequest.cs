/*
 * Mediator query carrying host and agent version strings compared for any difference.
 */
using MediatR;
using AlraLio.AgentUpdate.Domain.Queries.Responses;

namespace AlraLio.AgentUpdate.Domain.Queries.Requests
{
    public class ShouldUpdateAgentQueryRequest : IRequest<ShouldUpdateAgentQueryResponse>
    {
        public string HostVersion { get; set; }
        public string AgentVersion { get; set; }
    }
}
