/*
 * Node in a tree of playback logs that records one activity run on a server, optionally linked to
 * the ExecutionRequest that caused it. Timing is read from the Status value object and test
 * outcomes from Tests. GetResultStatus derives a result flag from both of them. The stored Result
 * property is separate and is not updated by that method here. Per-user-group permission rows hang
 * off UserGroupPermissions.
 */
using System;
using System.Collections.Generic;
using AlraLio.Domain.Activities.Contracts;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Playback.Contracts;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Core.Domain.Entities;
using System.Dynamic;
using AlraLio.Domain.Identity.Contracts;


namespace AlraLio.Domain.Playback.Entities
{
    public class PlaybackLog : TreeEntity<PlaybackLog>, IActivityRelated, IActivityRelated<Activity>, IMayHaveExecutionRequestRelated, IHasUserGroupPermissions<PlaybackLogUserGroupPermissions>
    {
        public const int TREE_MAX_DEEP = 16;

        public long ActivityId { get; set; }
        
        public virtual Activity Activity { get; set; }
        
        public string ServerName { get; set; }

        public DateTime? StartedAt => Status.StartedAt;
        
        public DateTime? FinishedAt => Status.FinishedAt;

        /// <summary>
        /// Lifted subtraction returns null while either end is null. For example, a start of 10:00
        /// and a finish of 10:05 give five minutes.
        /// </summary>
        public TimeSpan? TimeElapsed => FinishedAt - StartedAt;
        
        public long? ExecutionRequestId { get; set; }
        
        public virtual ExecutionRequest ExecutionRequest { get; set; }

        public string ActivitySerializedSnapshot { get; set; }

        /// <summary>
        /// Pending maps to Pending and Running to Executing. Completed maps to Success only when
        /// the tests pass. Every other case falls through to Failed, including Completed with
        /// failed tests and any status value not listed.
        /// </summary>
        public PlaybackLogResultFlag GetResultStatus()
        {
            if (Status.CurrentStatus == PlaybackLogStatusFlag.Pending)
            {
                return PlaybackLogResultFlag.Pending;
            }

            if (Status.CurrentStatus == PlaybackLogStatusFlag.Running)
            {
                return PlaybackLogResultFlag.Executing;
            }

            if (Status.CurrentStatus == PlaybackLogStatusFlag.Completed && IsTestResultSuccess())
            {
                return PlaybackLogResultFlag.Success;
            }

            return PlaybackLogResultFlag.Failed;
        }

        private bool IsTestResultSuccess()
        {
            // A run with no recorded test result counts as successful, and so does one whose tests
            // were skipped.
            return !Tests.Result.HasValue || Tests.Result == PlaybackLogTestResultFlag.Success || Tests.Result == PlaybackLogTestResultFlag.Skipped;
        }

        public bool IsCompleted()
        {
            // Completion is judged by whether a finish time is set, not by CurrentStatus, so it
            // can disagree with GetResultStatus.
            return Status.FinishedAt != null;
        }

        public ICollection<PlaybackLogUserGroupPermissions> UserGroupPermissions { get; set; }


        #region Dynamic Properties

        /// <summary>
        /// Both dictionaries start empty, so callers can add entries without a null check.
        /// </summary>
        public IDictionary<string, string> Environment { get; set; } = new Dictionary<string, string>();

        public IDictionary<string, string> Parameters { get; set; } = new Dictionary<string, string>();

        #endregion


        #region Value Objects
        
        public PlaybackLogStatus Status { get; set; } = new PlaybackLogStatus();
        
        /// <summary>
        /// Starts as Pending and is set independently of GetResultStatus. The notification mail
        /// reads this stored value.
        /// </summary>
        public PlaybackLogResultFlag Result { get; set; } = PlaybackLogResultFlag.Pending;

        public PlaybackLogTests Tests { get; set; } = new PlaybackLogTests();

        #endregion
        
        #region Constructors

        public PlaybackLog()
        {
            
        }
        
        #endregion
    }
}
