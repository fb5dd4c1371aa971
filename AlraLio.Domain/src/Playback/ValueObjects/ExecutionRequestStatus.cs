/*
 * States an execution request can hold, numbered one through five.
 */
namespace AlraLio.Domain.Playback.ValueObjects
{
    public enum ExecutionRequestStatus
    {
        Enqueued = 1,
        Waiting = 2,
        Running = 3,
        Done = 4,
        Canceled = 5,
    }
}
