/*
 * Test result values for a playback log; none is numbered zero.
 */
namespace AlraLio.Domain.Playback.ValueObjects
{
    public enum PlaybackLogTestResultFlag
    {
        Success = 1,
        Error = 2,
        Skipped = 3,
        PartialSuccess = 101
    }
}
