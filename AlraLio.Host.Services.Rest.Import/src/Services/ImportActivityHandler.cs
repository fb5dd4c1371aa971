/*
 * Creates or updates one imported activity and records how its external Id maps to the resulting
 * local activity. CreateOrUpdateActivityAsync resolves the activity through a fixed order of
 * sources: the discovery cache, the fixed-activity mapper, an existing database match, and finally
 * creation. It caches the outcome and writes the import history entry.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Import.Builders;
using AlraLio.Domain.Import.Entities;
using AlraLio.Dtos.Activities.FixedActivities;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Host.Services.Rest.Import.Contracts;

namespace AlraLio.Host.Services.Rest.Import.Services
{
    public class ImportActivityHandler : IImportActivityHandler
    {
        private readonly IImportActivityServiceManager _activityServiceManager;
        private readonly IImportActivityDiscovery _activityDiscovery;
        private readonly IImportFixedActivityMapper _fixedActivityMapper;
        private readonly IManager<ImportHistory, ImportHistoryBuilder> _importHistoryManager;

        public ImportActivityHandler(IImportActivityServiceManager activityServiceManager, IImportActivityDiscovery activityDiscovery, IImportFixedActivityMapper fixedActivityMapper, IManager<ImportHistory, ImportHistoryBuilder> importHistoryManager)
        {
            _activityServiceManager = activityServiceManager ?? throw new ArgumentNullException(nameof(activityServiceManager));
            _activityDiscovery = activityDiscovery ?? throw new ArgumentNullException(nameof(activityDiscovery));
            _fixedActivityMapper = fixedActivityMapper ?? throw new ArgumentNullException(nameof(fixedActivityMapper));
            _importHistoryManager = importHistoryManager ?? throw new ArgumentNullException(nameof(importHistoryManager));
        }

        public async Task CreateOrUpdateActivityAsync(ActivityDto input)
        {
            long originalActivityId = input.Id;
            Activity activity = null;

            // The cache is checked first, so an activity met twice within the same scope is
            // resolved once and not created twice.
            if (this._activityDiscovery.IsActivityInCache(originalActivityId))
                activity = this._activityDiscovery.GetFromCache(originalActivityId);

            else if (this._fixedActivityMapper.IsFixedActivity(input))
                activity = await this._fixedActivityMapper.GetFixedActivity(input as FixedActivityDto);

            else if (await this._activityDiscovery.AlreadyExistOnDatabaseAsync(originalActivityId))
            {
                Activity existingDbActivity = await this._activityDiscovery.GetActivityFromDatabaseAsync(originalActivityId);
                // The update targets the local Id found through history or a matching Id. For
                // example, external 10 previously imported as 55 updates 55.
                activity = _activityServiceManager.UpdateActivity(existingDbActivity.Id, input);
            }
            else
                activity = _activityServiceManager.CreateActivity(input);

            // Caching by the original external Id lets later lookups for this Id return the local
            // activity.
            this._activityDiscovery.Set(originalActivityId, activity);

            await CreateOrUpdateImportHistory(originalActivityId, activity.Id);
        }

        private Task CreateOrUpdateImportHistory(long externalActivityId, long generatedActivityId)
        {
            // The existing history entry for this external Id is edited if there is one, otherwise
            // a new entry is created, so re-imports do not duplicate entries.
            return this._importHistoryManager.EditOrCreateAsync(x => x.ExternalActivityId == externalActivityId, b =>
            {
                b.SetGeneratedActivityId(generatedActivityId);
                b.SetExternalActivityId(externalActivityId);
            });
        }
    }
}
