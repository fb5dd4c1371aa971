/*
 * Exposes one PlaybackLogTestResult to GraphQL with its JSON data, description and outcome flag.
 */
using GraphQL.Types;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Host.Services.Playback.Types
{
    internal class PlaybackLogTestResultType : ObjectGraphType<PlaybackLogTestResult>
    {
        public PlaybackLogTestResultType()
        {
            this.Name = nameof(PlaybackLogTestResult);

            // The JSON text is passed through as a single string field, not broken into structured
            // GraphQL fields.
            this.Field<StringGraphType>("dataJson").Resolve(context => context.Source.DataJson);
            this.Field<StringGraphType>("description").Resolve(x => x.Source.Description);
            this.Field<PlaybackLogTestResultFlagEnum>("result").Resolve(x => x.Source.Result);
        }
    }
}
