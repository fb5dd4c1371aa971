/*
 * Mediator query carrying the agent version whose update eligibility is checked.
 */
using MediatR;
using AlraLio.AgentUpdate.Domain.Queries.Responses;

namespace AlraLio.AgentUpdate.Domain.Queries.Requests
{
    public class CanUpdateAgentQueryRequest : IRequest<CanUpdateAgentQueryResponse>
    {
        public string AgentVersion { get; set; }
    }
}
