/*
 * Declares the input for one test result, bound to PlaybackLogTestResultDto and named after it. It
 * carries a dataJson string, a description and a result flag from the shared enum.
 */
using GraphQL.Types;
using AlraLio.HostApi.Playback;
using AlraLio.Host.Services.Playback.Inputs;
using AlraLio.Host.Services.Playback.Types;

namespace AlraLio.Host.Services.Playback.Inputs
{
    internal class PlaybackLogTestResultInput : InputObjectGraphType<PlaybackLogTestResultDto>
    {
        public PlaybackLogTestResultInput()
        {
            Name = typeof(PlaybackLogTestResultDto).Name;
            Field<StringGraphType>("dataJson");
            Field(x => x.Description);
            Field<PlaybackLogTestResultFlagEnum>("result");
        }
    }
}
