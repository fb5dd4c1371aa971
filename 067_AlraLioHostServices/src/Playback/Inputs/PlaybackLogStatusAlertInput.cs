using GraphQL.Types;
using AlraLio.HostApi.Playback;

namespace AlraLio.Host.Services.Playback.Inputs
{
    /// <summary>
    /// Reuses the stage fields; only the schema name differs so alerts and stages appear as
    /// separate input types.
    /// </summary>
    internal class PlaybackLogStatusAlertInput: PlaybackLogStatusStageInput
    {
        public PlaybackLogStatusAlertInput()
        {
            Name = typeof(PlaybackLogStatusAlertDto).Name;
        }
    }
}
