/*
 * Describes a PlaybackLogStatus as a GraphQL object. It carries the current flag and message,
 * start and finish times, and step progress. The stages and alerts come from nested lists,
 * resolved through the stage and alert graph types.
 */
using GraphQL.Types;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Host.Services.Playback.Types
{
    internal class PlaybackLogStatusType : ObjectGraphType<PlaybackLogStatus>
    {
        public PlaybackLogStatusType()
        {
            this.Name = nameof(PlaybackLogStatus);
            // currentStatus is served through PlaybackLogStatusFlagEnum, so clients see the
            // GraphQL enum values rather than raw numbers.
            this.Field<PlaybackLogStatusFlagEnum>("currentStatus").Resolve(x => x.Source.CurrentStatus);
            this.Field(x => x.CurrentMessage);
            this.Field<DateTimeGraphType>("startedAt").Resolve(x => x.Source.StartedAt);
            this.Field<DateTimeGraphType>("finishedAt").Resolve(x => x.Source.FinishedAt);
            this.Field(x => x.CurrentStep);
            this.Field(x => x.TotalSteps);
            this.Field(x => x.Progress);
            // Each element of the stages list is shaped by PlaybackLogStatusStageType.
            this.Field<ListGraphType<PlaybackLogStatusStageType>>("stages").Resolve(x => x.Source.Stages);
            this.Field<ListGraphType<PlaybackLogStatusAlertType>>("alerts").Resolve(x => x.Source.Alerts);
        }
    }
}
