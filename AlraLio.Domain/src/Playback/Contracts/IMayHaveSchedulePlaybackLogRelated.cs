/*
 * Optional link to a schedule playback log, with a nullable id for entities that have none.
 */
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Contracts
{
    public interface IMayHaveSchedulePlaybackLogRelated
    {
        long? SchedulePlaybackLogId { get; set; }
        SchedulePlaybackLog SchedulePlaybackLog { get; set; }
    }
}
