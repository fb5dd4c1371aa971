/*
 * Reuses every field of PlaybackLogStatusStageType but publishes them under the name
 * PlaybackLogStatusAlert, giving the schema a separate type with the same shape.
 */
using GraphQL.Types;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Host.Services.Playback.Types
{
    internal class PlaybackLogStatusAlertType : PlaybackLogStatusStageType
    {
        public PlaybackLogStatusAlertType()
        {
            this.Name = typeof(PlaybackLogStatusAlert).Name;
        }
    }
}
