/*
 * Records one request to run a schedule: the user who made it, its status, the servers found
 * unavailable and its execution requests. SchedulePlaybackLog reads these to decide the run's
 * result and time span. SchedulePlaybackLogId is nullable, so a request can exist with no summary
 * log.
 */
using System.Collections.Generic;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Playback.Contracts;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Domain.Schedules.Contracts;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Playback.Entities
{
    public class ScheduleRequest
        : Entity,
          IScheduleRelated,
          IMayHaveSchedulePlaybackLogRelated
    {
        public long ScheduleId { get; set; }

        public Schedule Schedule { get; set; }

        public long? SchedulePlaybackLogId { get; set; }

        public SchedulePlaybackLog SchedulePlaybackLog { get; set; }

        public ICollection<string> UnavailableServers { get; set; }

        public ICollection<ExecutionRequest> ExecutionRequests { get; set; }

        public ScheduleRequestStatusEnum Status { get; set; }

        public long UserId { get; set; }

        public User User { get; set; }
    }
}
