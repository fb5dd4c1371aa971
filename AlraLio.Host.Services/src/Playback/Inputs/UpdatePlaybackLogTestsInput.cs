/*
 * Declares the tests part of a playback log update, bound to UpdatePlaybackLogTestsBag. It holds a
 * list of test results to add and an overall result flag, and both are optional.
 */
using GraphQL.Types;
using AlraLio.HostApi.Playback;
using AlraLio.Host.Services.Playback.Inputs;
using AlraLio.Host.Services.Playback.Types;

namespace AlraLio.Host.Services.Playback.Inputs
{
    internal class UpdatePlaybackLogTestsInput : InputObjectGraphType<UpdatePlaybackLogTestsBag>
    {
        public UpdatePlaybackLogTestsInput()
        {
            Field<ListGraphType<PlaybackLogTestResultInput>>("addTests");
            Field<PlaybackLogTestResultFlagEnum>("result");
        }
    }
}
