/*
 * Extends the PlaybackLog entity loader with an async load of the child logs of a given log.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Playback.DataLoader
{
    public interface IPlaybackLogLoader : IEntityLoader<PlaybackLog>
    {
        Task<IEnumerable<PlaybackLog>> LoadChildrenAsync(PlaybackLog playbackLog);
    }
}
