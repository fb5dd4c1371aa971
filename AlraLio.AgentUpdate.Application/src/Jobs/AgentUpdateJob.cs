/*
 * Runs one agent update check: reads the running agent's version from the auto-update service and
 * sends it through MediatR as an update-if-necessary request. The decision and any download are
 * left to whatever handles that request.
 */
using System;
using System.Threading.Tasks;
using MediatR;
using AlraLio.AgentUpdate.Domain.Commands.Requests;
using AlraLio.AgentUpdate.Domain.Commands.Responses;
using AlraLio.AgentUpdate.Domain.Jobs;
using AlraLio.AgentUpdate.Domain.Services;

namespace AlraLio.AgentUpdate.Application.Jobs;

public class AgentUpdateJob : IAgentUpdateJob
{
    private readonly IMediator          _mediator;
    private readonly IAutoUpdateService _autoUpdateService;

    public AgentUpdateJob(
            IMediator          mediator,
            IAutoUpdateService autoUpdateService)
    {
        // Both dependencies are required, so a missing one fails at construction instead of on the
        // first Execute.
        _mediator          = mediator ?? throw new ArgumentNullException(nameof(mediator));
        _autoUpdateService = autoUpdateService ?? throw new ArgumentNullException(nameof(autoUpdateService));
    }

    public async Task Execute()
    {
        string version = _autoUpdateService.GetAgentCurrentVersion();

        await _mediator.Send(new UpdateAgentIfNecessaryCommandRequest
        {
            AgentVersion = version
        });
    }
}
