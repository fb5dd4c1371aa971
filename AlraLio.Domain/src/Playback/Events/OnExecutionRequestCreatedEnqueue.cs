/*
 * Puts every newly created execution request into the playback queue and sets its status to
 * Waiting.
 */
using System;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Events;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Services;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Domain.Playback.Events
{
    public class OnExecutionRequestCreatedEnqueue : IEventHandler<EntityCreated<ExecutionRequest>>
    {
        private readonly IPlaybackManager _playback;
        public OnExecutionRequestCreatedEnqueue(IPlaybackManager playback)
        {
            _playback = playback ?? throw new ArgumentNullException(nameof(playback));
        }
        public void Execute(EntityCreated<ExecutionRequest> args)
        {
            _playback.Enqueue(args.Entity);
            // Status is set after Enqueue, so the playback manager receives the entity before it
            // is marked Waiting.
            args.Entity.Status = ExecutionRequestStatus.Waiting;
        }
    }
}
