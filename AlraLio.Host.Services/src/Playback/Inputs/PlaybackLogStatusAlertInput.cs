using System.Collections.Generic;
using GraphQL;
using GraphQL.Types;
using AlraLio.HostApi.Playback;

namespace AlraLio.Host.Services.Playback.Inputs
{
    /// <summary>
    /// Reuses the stage fields under its own schema name, so alerts and stages appear as
    /// separate input types.
    /// </summary>
    internal class PlaybackLogStatusAlertInput: PlaybackLogStatusStageInput
    {
        public PlaybackLogStatusAlertInput()
        {
            Name = typeof(PlaybackLogStatusAlertDto).Name;
        }

        // Parsed as the alert DTO, so it fits the bag's AddAlerts list.
        public override object ParseDictionary(IDictionary<string, object> value) => value.ToObject(typeof(PlaybackLogStatusAlertDto), this);
    }
}
