/*
 * Request states are numbered 1 to 5. A default zero value names no state.
 */
namespace AlraLio.Dtos.Playback
{
    public enum ExecutionRequestStatusDto
    {
        Enqueued = 1,
        Waiting = 2,
        Running = 3,
        Done = 4,
        Canceled = 5
    }
}
