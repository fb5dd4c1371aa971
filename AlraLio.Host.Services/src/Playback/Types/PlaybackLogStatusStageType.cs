/*
 * Maps a PlaybackLogStatusStage to a GraphQL object type with step, message and timestamp fields.
 */
using GraphQL.Types;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Host.Services.Playback.Types
{
    internal class PlaybackLogStatusStageType : ObjectGraphType<PlaybackLogStatusStage>
    {
        public PlaybackLogStatusStageType()
        {
            this.Name = nameof(PlaybackLogStatusStage);
            this.Field(x => x.Step);
            this.Field(x => x.Message);
            // Timestamp is declared explicitly as a DateTimeGraphType field with its own resolver,
            // rather than inferred from an expression like Step and Message.
            this.Field<DateTimeGraphType>("Timestamp").Resolve(x => x.Source.Timestamp);
        }
    }
}
