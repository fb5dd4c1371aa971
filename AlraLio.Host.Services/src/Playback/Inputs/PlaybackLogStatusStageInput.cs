/*
 * Declares the input for one status stage, bound to PlaybackLogStatusStageDto. The alert input
 * inherits these fields and only renames the type and its parsed DTO.
 */
using GraphQL.Types;
using AlraLio.HostApi.Playback;

namespace AlraLio.Host.Services.Playback.Inputs
{
    internal class PlaybackLogStatusStageInput : InputObjectGraphType<PlaybackLogStatusStageDto>
    {
        public PlaybackLogStatusStageInput()
        {
            Name = typeof(PlaybackLogStatusStageDto).Name;
            Field(x => x.Step);
            Field(x => x.Message);
            Field<DateTimeGraphType>("Timestamp");
        }
    }
}
