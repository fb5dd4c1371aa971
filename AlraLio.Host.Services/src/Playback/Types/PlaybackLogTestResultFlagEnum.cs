/*
 * Publishes PlaybackLogTestResultFlag as a GraphQL enum, used by both the test result type and the
 * tests type for their result fields.
 */
using GraphQL.Types;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Host.Services.Playback.Types
{
    internal class PlaybackLogTestResultFlagEnum : EnumerationGraphType<PlaybackLogTestResultFlag>
    {
        public PlaybackLogTestResultFlagEnum()
        {
            Name = nameof(PlaybackLogTestResultFlag);
        }
    }
}
