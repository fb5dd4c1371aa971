/*
 * Two-valued outcome of a schedule playback log; zero matches neither member.
 */
namespace AlraLio.Domain.Playback.ValueObjects
{
    public enum SchedulePlaybackLogResultStatusEnum
    {
        Failed = 1,
        Success = 2,
    }
}
