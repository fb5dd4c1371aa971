/*
 * Playback log result flags; Success is zero, so an unassigned value reads as Success.
 */
namespace AlraLio.Domain.Playback.ValueObjects
{
    public enum PlaybackLogResultFlag
    {
        Success = 0,
        Failed = 1,
        Executing = 2,
        Pending = 3,
    }
}
