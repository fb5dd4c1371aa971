/*
 * Mediator command that carries the running agent's version into the update check.
 */
using MediatR;
using AlraLio.AgentUpdate.Domain.Commands.Responses;

namespace AlraLio.AgentUpdate.Domain.Commands.Requests
{
    public class UpdateAgentIfNecessaryCommandRequest : IRequest<UpdateAgentIfNecessaryCommandResponse>
    {
        public string AgentVersion { get; set; }
    }
}
