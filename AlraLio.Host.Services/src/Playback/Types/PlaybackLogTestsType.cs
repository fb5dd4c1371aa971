/*
 * Wraps PlaybackLogTests for GraphQL as an overall result flag plus a list of individual results,
 * each rendered by PlaybackLogTestResultType.
 */
using GraphQL.Types;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Host.Services.Playback.Types
{
    internal class PlaybackLogTestsType : ObjectGraphType<PlaybackLogTests>
    {
        public PlaybackLogTestsType()
        {
            this.Name = nameof(PlaybackLogTests);
            // The overall result uses the same enum type as each item's result.
            this.Field<PlaybackLogTestResultFlagEnum>("result").Resolve(x => x.Source.Result);
            this.Field<ListGraphType<PlaybackLogTestResultType>>("items").Resolve(x => x.Source.Items);
        }
    }
}
