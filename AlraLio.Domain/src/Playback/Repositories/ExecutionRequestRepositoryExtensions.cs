/*
 * Loads the PlaybackLogs collection of a set of execution requests, either entity by entity
 * through the change tracker or with one query filtered by id. The sync path skips detached
 * entities and collections already loaded, while the async path sends a single query whose results
 * the context tracks.
 */
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;

using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Domain.Playback.Repositories
{
    public static class ExecutionRequestRepositoryExtensions
    {
        public static void LoadPlaybackLogs(this IRepository<ExecutionRequest> repository, IEnumerable<ExecutionRequest> requests)
        {
            foreach (var entity in requests)
            {
                var entry = repository.Entry(entity);
                if (entry.IsAttached() && !entry.IsCollectionLoaded(x => x.PlaybackLogs))
                    entry.Collection(x => x.PlaybackLogs).Load();
            }
        }

        public static Task LoadPlaybackLogsAsync(this IRepository<ExecutionRequest> repository, IEnumerable<ExecutionRequest> instances)
        {
            // Null or empty input returns a completed task, so no query with an empty id list is
            // sent.
            if (instances.IsNullOrEmpty())
                return Task.CompletedTask;

            var ids = instances.Select(x => x.Id)
                               .ToArray();

            return repository.Store.WithIdIn(ids)
                                       .Include(x => x.PlaybackLogs)
                                  .LoadAsync();
        }
    }
}
