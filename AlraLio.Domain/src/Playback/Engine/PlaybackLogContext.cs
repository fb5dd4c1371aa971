/*
 * Mirrors one activity run into a remote playback log through IPlaybackApi and builds a tree of
 * such contexts for child activities. The constructor creates the log synchronously. Status,
 * alert, stage and test events are then collected into an UpdatePlaybackLogBag, and a five-second
 * timer pushes the bag and empties it after each accepted push. Each child activity reported by
 * ChildCreated gets its own context whose ParentId is this log's id. Disposing walks the tree
 * children first, stops the timer and flushes what is left. The event handlers, the timer and the
 * final flush all lock on the bag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using AlraLio.Apis;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Engine.Activities;
using AlraLio.HostApi.Playback;

namespace AlraLio.Domain.Playback.Engine
{
    public class PlaybackLogContext : IDisposable
    {
        private readonly IPlaybackApi _api;
        private readonly IActivitySerializer _activitySerializer;
        private readonly Timer _timer;

        public long? ExecutionRequestId { get; private set; }

        public long? ParentId { get; private set; }

        public PlaybackLogDto Log { get; private set; }

        public IActivityContext ActivityContext { get; private set; }

        /// <summary>
        /// True while the timer runs; StartLoggin and StopLoggin check it, so repeated calls
        /// neither restart nor re-stop the timer.
        /// </summary>
        public bool IsLoggin { get; private set; }

        /// <summary>
        /// Holds the changes made since the last successful push. Its reference is also the lock
        /// object, and Dispose sets it to null only after the final flush.
        /// </summary>
        public UpdatePlaybackLogBag UpdateBag { get; private set; } = new UpdatePlaybackLogBag();

        public ICollection<PlaybackLogContext> Children { get; private set; } =
            new List<PlaybackLogContext>();

        public PlaybackLogContext(
            IPlaybackApi api,
            IActivityContext activityContext,
            IActivitySerializer activitySerializer,
            long? parentId = null,
            long? executionRequestId = null)
        {
            _api = api ?? throw new ArgumentNullException(nameof(api));
            _activitySerializer = activitySerializer ?? throw new ArgumentNullException(nameof(activitySerializer));

            ActivityContext = activityContext;
            ParentId = parentId;
            ExecutionRequestId = executionRequestId;

            // ExecutionRequestId and ParentId are assigned just above because CreatePlaybackLog
            // copies them into the create call; assigning them later would send nulls.
            Log = CreatePlaybackLog(activityContext);

            // With 5000 ms between pushes, an update can wait about five seconds before the host
            // sees it, unless Dispose flushes it sooner.
            _timer = new Timer(5000);
            // Runs on a timer thread; the lock keeps pushes and the reset of the bag from
            // overlapping with another tick, the flush or the event handlers' writes.
            _timer.Elapsed += (sender, e) =>
            {
                lock (UpdateBag)
                {
                    PushLog();

                    // Once the activity reports completion, this tick's push is the last timed
                    // one; anything that arrives later is left for the flush in Dispose.
                    if (ActivityContext.Status.IsCompleted)
                        StopLoggin();
                }
            };

            SubscribeToEvents();
            StartLoggin();
        }

        public void StartLoggin()
        {
            if (!IsLoggin)
                _timer.Start();

            IsLoggin = true;
        }

        public void StopLoggin()
        {
            if (IsLoggin)
                _timer.Stop();

            IsLoggin = false;
        }

        public void PushLog()
        {
            // An empty bag makes no call. Reset runs only after the call returns, so a failed push
            // keeps its changes for the next tick or the flush. The exception is swallowed, so
            // neither the timer thread nor Dispose stops.
            if (!UpdateBag.IsEmpty())
            {
                try
                {
                    _api.UpdatePlaybackLogAsync(Log.Id, UpdateBag).GetAwaiter().GetResult();
                    UpdateBag.Reset();
                }
                catch
                {
                }
            }
        }

        private void SubscribeToEvents()
        {
            ActivityContext.ChildCreated += (sender, e) =>
            {
                // The child creates its own log in its constructor, with this log's id as parent,
                // on whatever thread raises ChildCreated.
                Children.Add(new PlaybackLogContext(_api, e, _activitySerializer, parentId: Log.Id));
            };

            ActivityContext.Status.Change += (sender, e) =>
            {
                // Step, total and status are overwritten, so only the latest values between two
                // pushes reach the host. For example, steps 3 then 4 inside one five-second window
                // send only step 4.
                lock (UpdateBag)
                {
                    UpdateBag.Status.CurrentStep = e.CurrentStep;
                    UpdateBag.Status.TotalSteps = e.TotalSteps;
                    UpdateBag.Status.CurrentStatus = GetCurrentStatus(e);
                }
            };

            ActivityContext.Status.AlertCreated += (sender, e) =>
            {
                lock (UpdateBag)
                {
                    // Alerts are appended rather than overwritten, so every alert raised between
                    // pushes is sent; stages below work the same way. Each also carries the status
                    // snapshot that came with it.
                    UpdateBag.Status.AddAlerts.Add(new PlaybackLogStatusAlertDto()
                    {
                        Message = e.Item2.Message,
                        Step = e.Item2.Step,
                        Timestamp = e.Item2.Timestamp
                    });

                    UpdateBag.Status.CurrentStep = e.Item1.CurrentStep;
                    UpdateBag.Status.TotalSteps = e.Item1.TotalSteps;
                    UpdateBag.Status.CurrentStatus = GetCurrentStatus(e.Item1);
                }
            };

            ActivityContext.Status.StageCreated += (sender, e) =>
            {
                lock (UpdateBag)
                {
                    UpdateBag.Status.AddStages.Add(new PlaybackLogStatusStageDto()
                    {
                        Message = e.Item2.Message,
                        Step = e.Item2.Step,
                        Timestamp = e.Item2.Timestamp
                    });

                    UpdateBag.Status.CurrentStep = e.Item1.CurrentStep;
                    UpdateBag.Status.TotalSteps = e.Item1.TotalSteps;
                    UpdateBag.Status.CurrentStatus = GetCurrentStatus(e.Item1);
                }
            };

            ActivityContext.Tests.ResultAdded += (sender, e) =>
            {
                lock (UpdateBag)
                {
                    // The engine's result flags are cast to the DTO flag by numeric value, so both
                    // enums have to keep matching values. The overall result is overwritten on
                    // each event.
                    UpdateBag.Tests.AddTests.Add(new PlaybackLogTestResultDto()
                    {
                        DataJson = e.Item2.DataJson,
                        Description = e.Item2.Description,
                        Result = (PlaybackLogTestResultFlagDto)e.Item2.Result
                    });

                    UpdateBag.Tests.Result = (PlaybackLogTestResultFlagDto)e.Item1.Result;
                }
            };
        }

        /// <summary>
        /// Builds the create call from the context's activity id, environment, server name and
        /// parameters, and blocks until the host returns the new log. The serialized snapshot is
        /// sent only when ActivityObject is an Activity; otherwise it is null.
        /// </summary>
        private PlaybackLogDto CreatePlaybackLog(IActivityContext context)
        {
            var activity = context.ActivityObject as Activity;

            var dto = new CreatePlaybackLogDto()
            {
                ExecutionRequestId = ExecutionRequestId,
                ParentId = ParentId,
                ActivityId = context.ActivityObject.Id,
                Environment = context.Environment
                    .Select(x => new StringKeyValueDto(x.Key, x.Value))
                    .ToList(),
                ServerName = context.Server.Name,
                Parameters = context.Parameters
                    .Select(x => new StringKeyValueDto(x.Name, x.ValueString))
                    .ToList(),
                ActivitySerializedSnapshot = activity != null
                    ? _activitySerializer.Serialize(activity)
                    : null
            };

            return _api.CreatePlaybackLogAsync(dto).GetAwaiter().GetResult();
        }

        private static PlaybackLogStatusFlagDto GetCurrentStatus(
            AlraLio.Engine.Activities.Status.IActivityStatus status)
        {
            // The flags are checked in this order, so a status flagged as both failed and
            // completed reports Failed. A status with none of the four flags raises
            // NotImplementedException.
            if (status.IsFailed)
                return PlaybackLogStatusFlagDto.Failed;
            
            if(status.IsPending)
                return PlaybackLogStatusFlagDto.Pending;
            
            if(status.IsRunning)
                return PlaybackLogStatusFlagDto.Running;
            
            if(status.IsCompleted)
                return PlaybackLogStatusFlagDto.Completed;
            
            throw new NotImplementedException();
        }

        #region IDisposable Implementation

        private bool _isDisposed = false;

        /// <summary>
        /// _isDisposed makes a second call do nothing. Children are disposed first, so their final
        /// flushes reach the host before this context's own flush.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                foreach (var child in Children)
                {
                    child.Dispose(disposing);
                }

                StopLoggin();

                // Tries up to three times, a second apart, until the bag is empty; if the host keeps
                // failing, the last changes are dropped rather than holding the run.
                lock (UpdateBag)
                for (var attempt = 0; attempt < 3 && !UpdateBag.IsEmpty(); attempt++)
                {
                    // The first attempt runs at once, so after two failures the loop has waited
                    // two seconds in total before its third push.
                    if (attempt > 0)
                        System.Threading.Thread.Sleep(1000);

                    PushLog();
                }

                // References are dropped only on an explicit Dispose; when called from the
                // finalizer, they are left alone.
                if (disposing)
                {
                    ActivityContext = null;
                    Children = null;
                    Log = null;
                    ParentId = null;
                    UpdateBag = null;
                }

                _isDisposed = true;
            }
        }

        ~PlaybackLogContext()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
