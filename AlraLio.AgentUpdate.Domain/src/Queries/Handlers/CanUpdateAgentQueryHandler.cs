/*
 * Decides whether the agent may update by requiring two checks to pass: the local auto-update
 * service must report CanUpdate, and the host service must say the given agent version should
 * update. The && short-circuits, so the host is only asked after the local check succeeds. When
 * the local check fails, the response carries false and no host call is made.
 */
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;
using AlraLio.AgentUpdate.Domain.Queries.Requests;
using AlraLio.AgentUpdate.Domain.Queries.Responses;
using AlraLio.AgentUpdate.Domain.Services;

namespace AlraLio.AgentUpdate.Domain.Queries.Handlers
{
    public class CanUpdateAgentQueryHandler : IRequestHandler<CanUpdateAgentQueryRequest, CanUpdateAgentQueryResponse>
    {
        private readonly IAlraLioHostService _alraLioHostService;
        private readonly IAutoUpdateService _autoUpdateService;

        public CanUpdateAgentQueryHandler(IAlraLioHostService alraLioHostService, IAutoUpdateService autoUpdateService)
        {
            _alraLioHostService = alraLioHostService ?? throw new ArgumentNullException(nameof(alraLioHostService));
            _autoUpdateService = autoUpdateService ?? throw new ArgumentNullException(nameof(autoUpdateService));
        }

        public async Task<CanUpdateAgentQueryResponse> Handle(CanUpdateAgentQueryRequest request, CancellationToken cancellationToken)
        {
            var canUpdateAgent = _autoUpdateService.CanUpdate()
                              && await _alraLioHostService.ShouldAgentUpdateAsync(request.AgentVersion);

            return new CanUpdateAgentQueryResponse
            {
                CanUpdate = canUpdateAgent
            };
        }
    }
}
