/*
 * Summarises one scheduled run. It links a schedule, the schedule request that ran it and
 * per-user-group permissions, and derives the run's result and time span from the playback logs of
 * every execution request under that request. GetResultStatus, GetStartedAt and GetFinishedAt all
 * read through the ScheduleRequest navigation. ScheduleRequest, its ExecutionRequests and their
 * PlaybackLogs, plus Schedule for the result, must therefore be loaded before these methods are
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Abstractions.Extensions;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Playback.Contracts;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Domain.Schedules.Contracts;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.ValueObjects;

namespace AlraLio.Domain.Playback.Entities
{
    public class SchedulePlaybackLog
        : Entity,
          IScheduleRequestRelated,
          IScheduleRelated,
          IHasUserGroupPermissions<SchedulePlaybackLogUserGroupPermissions>
    {
        public long ScheduleId { get; set; }

        public Schedule Schedule { get; set; }

        public long ScheduleRequestId { get; set; }

        public ScheduleRequest ScheduleRequest { get; set; }

        public SchedulePlaybackLogResultStatusEnum Result { get; set; }

        public DateTime StartedAt { get; set; }

        public DateTime FinishedAt { get; set; }

        public ICollection<SchedulePlaybackLogUserGroupPermissions> UserGroupPermissions { get; set; }

        /// <summary>
        /// The run is Failed if the request itself failed, if the check for the schedule's
        /// execution mode fails, or if any playback log failed; the checks stop at the first hit,
        /// in that order. Example: the request has not failed, the mode is
        /// SequentialAtEveryEnvironment, UnavailableServers holds one server name and every log
        /// passed; the result is Failed.
        /// </summary>
        public SchedulePlaybackLogResultStatusEnum GetResultStatus()
        {
            var playbackLogs = GetPlaybackLogsFromScheduleRequestExecutionRequests();

            if (IsScheduleRequestStatusFailed() ||
                IsStatusByExecutionModeFailed() ||
                HasAnyFailedPlaybackLog(playbackLogs))
                return SchedulePlaybackLogResultStatusEnum.Failed;

            return SchedulePlaybackLogResultStatusEnum.Success;
        }

        private bool IsScheduleRequestStatusFailed()
        {
            return ScheduleRequest.Status == ScheduleRequestStatusEnum.Failed;
        }

        private bool IsStatusByExecutionModeFailed()
        {
            return GetStatusByExecutionMode() == SchedulePlaybackLogResultStatusEnum.Failed;
        }

        private SchedulePlaybackLogResultStatusEnum GetStatusByExecutionMode()
        {
            switch (Schedule.ExecutionMode) {
                case ScheduleExecutionMode
                    .SequentialAtOneEnvironment:
                    return GetSequentialAtOneEnvironmentStatus();
                case ScheduleExecutionMode
                    .SequentialAtEveryEnvironment:
                    return GetSequentialAtEveryEnvironmentStatus();
                case ScheduleExecutionMode
                    .SpreadAtAllEnvironments:
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Fails only when no execution request produced any playback log; the logs' own results
        /// are checked separately in GetResultStatus.
        /// </summary>
        private SchedulePlaybackLogResultStatusEnum GetSequentialAtOneEnvironmentStatus()
        {
            var playbackLogs = GetPlaybackLogsFromScheduleRequestExecutionRequests();
            var isSuccess = playbackLogs.Any();

            if (!isSuccess)
                return SchedulePlaybackLogResultStatusEnum.Failed;

            return SchedulePlaybackLogResultStatusEnum.Success;
        }

        /// <summary>
        /// Any entry in UnavailableServers yields Failed, whatever the logs say.
        /// </summary>
        private SchedulePlaybackLogResultStatusEnum GetSequentialAtEveryEnvironmentStatus()
        {
            var isSuccess = ScheduleRequest.UnavailableServers.Any();

            if (isSuccess)
                return SchedulePlaybackLogResultStatusEnum.Failed;

            return SchedulePlaybackLogResultStatusEnum.Success;
        }

        private static bool HasAnyFailedPlaybackLog(IEnumerable<PlaybackLog> executionRequestsPlaybackLogs)
        {
            return executionRequestsPlaybackLogs.Any(x => x.Result == PlaybackLogResultFlag.Failed);
        }

        /// <summary>
        /// Takes the earliest StartedAt over all logs. With no logs, or only null start times, Min
        /// yields null, and the default DateTime is what gets converted. GetFinishedAt does the
        /// same with the latest FinishedAt.
        /// </summary>
        public DateTime GetStartedAt()
        {
            return GetPlaybackLogsFromScheduleRequestExecutionRequests().Min(x => x.StartedAt).GetValueOrDefault()
                .ToBrazilianDateTime();
        }

        public DateTime GetFinishedAt()
        {
            return GetPlaybackLogsFromScheduleRequestExecutionRequests().Max(x => x.FinishedAt).GetValueOrDefault()
                .ToBrazilianDateTime();
        }

        private IEnumerable<PlaybackLog> GetPlaybackLogsFromScheduleRequestExecutionRequests()
        {
            return ScheduleRequest.ExecutionRequests.SelectMany(x => x.PlaybackLogs);
        }
    }
}
