/*
 * Playback log status values numbered from one, so zero matches no member.
 */
namespace AlraLio.Domain.Playback.ValueObjects
{
    public enum PlaybackLogStatusFlag
    {
        Pending = 1,
        Running = 2,
        Completed = 3,
        Failed = 4,
    }
}
