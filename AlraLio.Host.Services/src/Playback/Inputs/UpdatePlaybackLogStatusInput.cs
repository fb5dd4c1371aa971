/*
 * Declares the status part of a playback log update, bound to UpdatePlaybackLogStatusBag. Stages
 * and alerts are given as lists to add. Every field is nullable, so any of them may be omitted.
 */
using GraphQL.Types;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.HostApi.Playback;
using AlraLio.Host.Services.Playback.Inputs;
using AlraLio.Host.Services.Playback.Types;

namespace AlraLio.Host.Services.Playback.Inputs
{
    internal class UpdatePlaybackLogStatusInput : InputObjectGraphType<UpdatePlaybackLogStatusBag>
    {
        public UpdatePlaybackLogStatusInput()
        {
            Field<ListGraphType<PlaybackLogStatusStageInput>>("addStages");
            Field<ListGraphType<PlaybackLogStatusAlertInput>>("addAlerts");
            Field<PlaybackLogStatusFlagEnum>("currentStatus");
            Field<IntGraphType>("currentStep");
            Field<IntGraphType>("totalSteps");
        }
    }
}
