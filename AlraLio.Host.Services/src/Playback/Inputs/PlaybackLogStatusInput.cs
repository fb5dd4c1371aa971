/*
 * Declares the GraphQL input for a full playback log status, bound to PlaybackLogStatus and named
 * after it. Stages and alerts take lists of the separate stage and alert input types.
 */
using GraphQL.Types;
using System;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Host.Services.Playback.Types;

namespace AlraLio.Host.Services.Playback.Inputs
{
    internal class PlaybackLogStatusInput : InputObjectGraphType<PlaybackLogStatus>
    {
        public PlaybackLogStatusInput()
        {

            Name = typeof(PlaybackLogStatus).Name;

            Field<PlaybackLogStatusFlagEnum>("currentStatus");
            // The graph type is inferred from the property's CLR type.
            Field(x => x.CurrentMessage);
            Field<DateTimeGraphType>("startedAt");
            Field<DateTimeGraphType>("finishedAt");
            Field(x => x.CurrentStep);
            Field(x => x.TotalSteps);
            Field(x => x.Progress);
            Field<ListGraphType<PlaybackLogStatusStageInput>>("stages");
            Field<ListGraphType<PlaybackLogStatusAlertInput>>("alerts");
        }
    }
}
