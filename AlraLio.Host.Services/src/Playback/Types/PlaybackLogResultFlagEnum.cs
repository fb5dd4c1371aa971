/*
 * Exposes the PlaybackLogResultFlag domain enum to GraphQL, naming the schema type exactly after
 * that enum.
 */
using GraphQL.Types;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Host.Services.Playback.Types
{
    internal class PlaybackLogResultFlagEnum : EnumerationGraphType<PlaybackLogResultFlag>
    {
        public PlaybackLogResultFlagEnum()
        {
            Name = typeof(PlaybackLogResultFlag).Name;
        }
    }
}
