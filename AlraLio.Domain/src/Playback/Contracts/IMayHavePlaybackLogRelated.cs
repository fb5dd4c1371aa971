/*
 * Optional link to a playback log; the id is nullable.
 */
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Contracts
{
    public interface IMayHavePlaybackLogRelated
    {
        long? PlaybackLogId { get; set; }
        PlaybackLog PlaybackLog { get; set; }
    }
}
