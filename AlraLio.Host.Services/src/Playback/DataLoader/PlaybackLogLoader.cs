/*
 * Batches database loads of related playback data during GraphQL execution through the data loader
 * context, so sibling fields share one query. Each public Load method registers a batch loader
 * under GetKey plus the method name, queues one entity and awaits that entity's result. The batch
 * function then receives every queued entity at once and must return a dictionary keyed by those
 * same instances. PlaybackLogLoader fills the Children of playback logs, and
 * SchedulePlaybackLogLoader fetches schedule requests and user group permissions.
 */
using GraphQL;
using GraphQL.DataLoader;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Repositories;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Repositories;
using System;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Playback.DataLoader
{
    internal class PlaybackLogLoader : EntityLoader<PlaybackLog>, IPlaybackLogLoader
    {
        public PlaybackLogLoader(IRepository<PlaybackLog> playbackLogs,
            IDataLoaderContextAccessor dataLoader)
            : base(playbackLogs, dataLoader)
        {
        }

        public Task<IEnumerable<PlaybackLog>> LoadChildrenAsync(PlaybackLog playbackLog)
        {
            return this._dataLoader
                .Context
                .GetOrAddBatchLoader(GetKey(nameof(LoadChildrenAsync)),
                    async (IEnumerable<PlaybackLog> playbackLogs) =>
                    {
                        // Only logs whose Children the repository entry reports as not yet loaded
                        // are queried. Example: with log A already loaded and log B not,
                        // pendingIds is [B.Id], and a batch where every log is loaded skips the
                        // database entirely.
                        var pendingIds = playbackLogs
                            .Where(x => !this._repository.Entry(x).IsCollectionLoaded(y => y.Children))
                            .Select(x => x.Id)
                            .ToList();

                        if (pendingIds.Any())
                        {
                            // IgnoreQueryFilters drops global query filters for this load, and the
                            // includes bring each child with its Activity and ActivityHeader.
                            // LoadAsync returns no rows, so the children are read back below
                            // through each log's Children navigation.
                            await this._repository
                                .Store
                                .IgnoreQueryFilters()
                                .Where(x => pendingIds.Contains(x.Id))
                                .Include(x => x.Children)
                                .ThenInclude(x => x.Activity)
                                .ThenInclude(x => x.ActivityHeader)
                                .LoadAsync();
                        }

                        IDictionary<PlaybackLog, IEnumerable<PlaybackLog>> result = new Dictionary<PlaybackLog, IEnumerable<PlaybackLog>>();
                        foreach (var log in playbackLogs)
                        {
                            // Every queued log gets an entry, and a null Children collection
                            // becomes an empty list, so the field resolves to an empty list rather
                            // than null.
                            result[log] = log.Children?.ToList() ?? new List<PlaybackLog>();
                        }

                        return result;
                    })
                .LoadAsync(playbackLog).GetResultAsync();
        }
    }

    public class SchedulePlaybackLogLoader : EntityLoader<SchedulePlaybackLog>, ISchedulePlaybackLogLoader
    {
        /// <summary>
        /// Separate repository used only to query the schedule requests that the logs point to.
        /// </summary>
        private readonly IRepository<ScheduleRequest> _scheduleRequest;

        public SchedulePlaybackLogLoader(
            IRepository<SchedulePlaybackLog> repository,
            IDataLoaderContextAccessor dataLoaderContextAccessor,
            IRepository<ScheduleRequest> scheduleRequest)
            : base(repository, dataLoaderContextAccessor)
        {
            _scheduleRequest = scheduleRequest ?? throw new ArgumentNullException(nameof(scheduleRequest));
        }

        public Task<ScheduleRequest> LoadScheduleRequestAsync(SchedulePlaybackLog schedulePlaybackLog)
        {
            return this._dataLoader
                .Context
                .GetOrAddBatchLoader<SchedulePlaybackLog, ScheduleRequest>(GetKey(nameof(LoadScheduleRequestAsync)), this.GetScheduleRequestAsync)
                .LoadAsync(schedulePlaybackLog).GetResultAsync();
        }

        public Task<IEnumerable<SchedulePlaybackLogUserGroupPermissions>> LoadUserGroupPermissionsAsync(SchedulePlaybackLog schedulePlaybackLog)
        {
            return this._dataLoader
                .Context
                .GetOrAddBatchLoader<SchedulePlaybackLog, IEnumerable<SchedulePlaybackLogUserGroupPermissions>>(GetKey(nameof(LoadUserGroupPermissionsAsync)), this.GetUserGroupPermissionsAsync)
                .LoadAsync(schedulePlaybackLog).GetResultAsync();
        }

        private async Task<IDictionary<SchedulePlaybackLog, IEnumerable<SchedulePlaybackLogUserGroupPermissions>>> GetUserGroupPermissionsAsync(IEnumerable<SchedulePlaybackLog> instances)
        {
            // The repository loads UserGroupPermissions for the whole batch in one call; the loop
            // then only reads each instance's navigation.
            await this._repository.LoadUserGroupPermissionsAsync(instances.ToArray());

            Dictionary<SchedulePlaybackLog, IEnumerable<SchedulePlaybackLogUserGroupPermissions>> result = new Dictionary<SchedulePlaybackLog, IEnumerable<SchedulePlaybackLogUserGroupPermissions>>();

            foreach (var instance in instances)
            {
                result[instance] = instance.UserGroupPermissions;
            }

            return result;
        }

        private async Task<IDictionary<SchedulePlaybackLog, ScheduleRequest>> GetScheduleRequestAsync(IEnumerable<SchedulePlaybackLog> instances)
        {
            // Distinct ids keep the query small when logs share a request: logs with request ids
            // 7, 7 and 9 query [7, 9] once.
            var ids = instances
                .Select(x => x.ScheduleRequestId)
                .Distinct()
                .ToArray();

            var headers = await this._scheduleRequest
                .Store
                .Where(x => ids.Contains(x.Id))
                .ToListAsync();

            // Each queued log maps to the request whose Id matches its ScheduleRequestId, or to
            // null when no such row was returned.
            return instances
                .ToDictionary(key => key, value => headers.FirstOrDefault(x => x.Id == value.ScheduleRequestId));
        }
    }
}
