/*
 * Treats an agent as outdated whenever its version string differs in any way from the host's,
 * compared case-insensitively under the invariant culture, with no ordering of versions. Example:
 * host 1.2.0 and agent 1.2.0 gives false, host 1.2.0 and agent 1.1.9 gives true, and a null agent
 * version gives true.
 */
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;
using AlraLio.AgentUpdate.Domain.Queries.Requests;
using AlraLio.AgentUpdate.Domain.Queries.Responses;

namespace AlraLio.AgentUpdate.Domain.Queries.Handlers
{
    public class ShouldUpdateAgentQueryHandler : IRequestHandler<ShouldUpdateAgentQueryRequest, ShouldUpdateAgentQueryResponse>
    {
        public async Task<ShouldUpdateAgentQueryResponse> Handle(ShouldUpdateAgentQueryRequest request, CancellationToken cancellationToken)
        {
            var shouldUpdatePackage = IsAgentVersionOutdated(request.HostVersion, request.AgentVersion);

            return new ShouldUpdateAgentQueryResponse
            {
                ShouldUpdate = shouldUpdatePackage
            };
        }

        private bool IsAgentVersionOutdated(string hostVersion, string agentVersion)
        {
            return !hostVersion.Equals(agentVersion, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
