/*
 * Exposes the PlaybackLogStatusFlag enumeration to GraphQL as an enum type whose values come from
 * that enum's members.
 */
using GraphQL.Types;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Host.Services.Playback.Types
{
    internal class PlaybackLogStatusFlagEnum : EnumerationGraphType<PlaybackLogStatusFlag>
    {
        public PlaybackLogStatusFlagEnum()
        {
            Name = nameof(PlaybackLogStatusFlag);
        }
    }
}
