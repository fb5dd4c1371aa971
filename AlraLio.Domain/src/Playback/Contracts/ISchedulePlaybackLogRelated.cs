/*
 * Required link to one schedule playback log; unlike the optional variant, the id cannot be null.
 */
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Contracts
{
    public interface ISchedulePlaybackLogRelated
    {
        long SchedulePlaybackLogId { get; set; }
        SchedulePlaybackLog SchedulePlaybackLog { get; set; }
    }
}
