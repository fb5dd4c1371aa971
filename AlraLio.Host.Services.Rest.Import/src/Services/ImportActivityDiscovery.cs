/*
 * Works out whether incoming activities, identified by their external Ids, are already known. An
 * Id counts as known if the import history records it or if a local activity has the same Id. The
 * class also fronts a scoped activity cache keyed by external Id, which lets the handler reuse
 * activities it already processed. Both existence methods run the history query and then the local
 * query, one after the other.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Caching;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Import.Entities;
using AlraLio.Host.Services.Rest.Import.Contracts;

namespace AlraLio.Host.Services.Rest.Import.Services
{
    public class ImportActivityDiscovery : IImportActivityDiscovery
    {
        private readonly IRepository<ImportHistory> _importHistoryRepository;
        private readonly IRepository<Activity> _activityRepository;
        private readonly IScopedCache<Activity> _cache;

        public ImportActivityDiscovery(IRepository<ImportHistory> importHistoryRepository, IRepository<Activity> activityRepository, IScopedCache<Activity> cache)
        {
            _importHistoryRepository = importHistoryRepository ?? throw new ArgumentNullException(nameof(importHistoryRepository));
            _activityRepository = activityRepository ?? throw new ArgumentNullException(nameof(activityRepository));
            _cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        public async Task<bool> AlreadyExistOnDatabaseAsync(params long[] activitiesIds)
        {
            long[] importedActivities = await this.GetAlreadyImportedActivitiesAsync(activitiesIds);
            long[] existingLocalActivities = await this.GetLocalDatabaseExistingActivitesAsync(activitiesIds);

            // Returns true when any of the given Ids is found in either source; an empty input
            // matches nothing and returns false.
            return importedActivities.Any() || existingLocalActivities.Any();
        }

        public async Task<long[]> GetImportedOrAlreadyExistingOnLocalDatabaseAsync(params long[] activitiesIds)
        {
            long[] importedActivities = await this.GetAlreadyImportedActivitiesAsync(activitiesIds);
            long[] existingLocalActivities = await this.GetLocalDatabaseExistingActivitesAsync(activitiesIds);

            // Union merges the two sources without duplicates. For example, with input [1,2,3],
            // history holding 2 and local holding [2,3], the result is [2,3].
            return importedActivities.Union(existingLocalActivities).Distinct().ToArray();
        }

        private Task<long[]> GetAlreadyImportedActivitiesAsync(long[] activitiesIds)
        {
            // The Contains call on the array is translated by Entity Framework into an IN filter
            // on ExternalActivityId.
            return _importHistoryRepository.Store
                .Where(x => activitiesIds.Contains(x.ExternalActivityId))
                .Select(x => x.ExternalActivityId)
                .ToArrayAsync();
        }

        private Task<long[]> GetLocalDatabaseExistingActivitesAsync(long[] activitiesIds)
        {
            return _activityRepository.Store
                .Where(x => activitiesIds.Contains(x.Id))
                .Select(x => x.Id)
                .ToArrayAsync();
        }

        /// <summary>
        /// Presence is judged by a non-null Get result, so a null cached value counts as absent.
        /// </summary>
        public bool IsActivityInCache(long originalActivityId)
        {
            return this._cache.Get(originalActivityId) != null;
        }

        public void Set(long originalActivityId, Activity activity)
        {
            this._cache.Set(originalActivityId, activity);
        }

        public Activity GetFromCache(long originalActivityId)
        {
            return this._cache.Get(originalActivityId);
        }

        public async Task<Activity> GetActivityFromDatabaseAsync(long activityId)
        {
            // The import history mapping wins: if external Id 10 was once imported as local 55,
            // activity 55 is returned, not a local activity with Id 10.
            ImportHistory importHistory = await _importHistoryRepository.Store
                .Include(x => x.GeneratedActivity)
                .FirstOrDefaultAsync(x => x.ExternalActivityId == activityId);

            if (importHistory != null)
                return importHistory.GeneratedActivity;

            // This fallback covers an Id that exists locally under the same number; FindAsync
            // returns null when nothing matches.
            return await _activityRepository.FindAsync(activityId);
        }
    }
}
