/*
 * Required link to one playback log by id and navigation.
 */
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Contracts
{
    public interface IPlaybackLogRelated
    {
        long PlaybackLogId { get; set; }
        PlaybackLog PlaybackLog { get; set; }
    }
}
