/*
 * Schedule request status values, numbered one through four, with zero unnamed.
 */
namespace AlraLio.Domain.Playback.ValueObjects
{
    public enum ScheduleRequestStatusEnum
    {
        Pending = 1,
        Executing = 2,
        Failed = 3,
        Done = 4
    }
}
