/*
 * Grants user groups permissions on one schedule playback log. EntityId is overridden to return
 * SchedulePlaybackLogId, the owning log's key, and the id constructor sets only Id.
 */
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Playback.Contracts;

namespace AlraLio.Domain.Playback.Entities
{
    public class SchedulePlaybackLogUserGroupPermissions :
        EntityUserGroupPermissions,
        ISchedulePlaybackLogRelated
    {
        public override long EntityId => SchedulePlaybackLogId;

        public long SchedulePlaybackLogId { get; set; }

        public SchedulePlaybackLog SchedulePlaybackLog { get; set; }

        public SchedulePlaybackLogUserGroupPermissions()
        {
        }

        public SchedulePlaybackLogUserGroupPermissions(long id)
        {
            Id = id;
        }
    }
}
