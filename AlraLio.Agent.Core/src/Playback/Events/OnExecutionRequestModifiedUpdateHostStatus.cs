using System;
using AlraLio.Core.Events;
using AlraLio.Core.Domain.Events;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.HostApi;
using AlraLio.Dtos.Playback;

namespace AlraLio.Agent.Core.Playback.Events
{
    public class OnExecutionRequestModifiedUpdateHostStatus : IEventHandler<EntityModified<ExecutionRequest>>
    {
        private readonly IAlraLioHostApi _alraLioApi;

        public OnExecutionRequestModifiedUpdateHostStatus(IAlraLioHostApi alraLioApi)
        {
            _alraLioApi = alraLioApi ?? throw new ArgumentNullException(nameof(alraLioApi));
        }

        /// <summary>
        /// Pushes every status change to the host, Done included: the host's queue keeps serving a
        /// request to the agent until it is Done.
        /// </summary>
        public void Execute(EntityModified<ExecutionRequest> args)
        {
            // The returned task is not awaited, so a failed host update is not observed here.
            _alraLioApi.Playback.UpdateExecutionStatusAsync(args.Entity.Id, (ExecutionRequestStatusDto)args.Entity.Status);
        }
    }
}
