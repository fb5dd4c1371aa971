/*
 * Removes an execution request from the playback queue when a modification moves its Status into
 * Canceled. The handler reads the event's change list for a Status entry and calls
 * IPlaybackManager.Dequeue only on a transition into Canceled. Edits that leave Status alone, or
 * that keep an already canceled request canceled, do nothing.
 */
using System;
using System.Linq;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Events;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Services;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Domain.Playback.Events
{
    public class OnExecutionRequestCanceledDequeue : IEventHandler<EntityModified<ExecutionRequest>>
    {
        private readonly IPlaybackManager _playback;
        public OnExecutionRequestCanceledDequeue(IPlaybackManager playback)
        {
            _playback = playback ?? throw new ArgumentNullException(nameof(playback));
        }
        public void Execute(EntityModified<ExecutionRequest> args)
        {
            if (IsExecutionCanceledEvent(args))
            {
                _playback.Dequeue(args.Entity);
            }
        }

        private static bool IsExecutionCanceledEvent(EntityModified<ExecutionRequest> args)
        {
            var statusModification = args
                .Changes
                .FirstOrDefault(x => x.PropertyName == nameof(ExecutionRequest.Status));

            // No Status entry in Changes means this modification did not touch the status, so
            // there is nothing to cancel.
            if (statusModification == null)
            {
                return false;
            }

            // Both values are checked so that only the transition counts: Waiting to Canceled
            // returns true, while Canceled to Canceled returns false and avoids a second Dequeue.
            return (ExecutionRequestStatus) statusModification.CurrentValue == ExecutionRequestStatus.Canceled &&
                   (ExecutionRequestStatus) statusModification.OriginalValue != ExecutionRequestStatus.Canceled;
        }
    }
}
