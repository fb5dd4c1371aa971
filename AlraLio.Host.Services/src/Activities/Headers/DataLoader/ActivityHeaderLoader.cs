/*
 * Batches the loading of an activity header's related data through the per-request DataLoader
 * context. Each method gets or adds a batch loader under a key built from its own method name,
 * queues the given header and awaits that header's result. Requests for many headers in one
 * GraphQL execution therefore collapse into one repository call per kind of data. The first four
 * loaders await a repository method over the whole batch and then read each header's own
 * navigation property, while GetResumedVersionsAsync queries version summaries itself.
 */
using GraphQL;
using GraphQL.DataLoader;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Repositories;
using AlraLio.Domain.TestCases.Entities;
using AlraLio.Dtos.Activities.Headers;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Headers.DataLoader
{
    public class ActivityHeaderLoader : EntityLoader<ActivityHeader>, IActivityHeaderLoader
    {
        public ActivityHeaderLoader(IRepository<ActivityHeader> repository, IDataLoaderContextAccessor dataLoader)
            : base(repository, dataLoader)
        {
        }

        /// <summary>
        /// The key from GetKey(nameof(...)) keeps this loader separate from the other loaders that
        /// share the same context.
        /// </summary>
        public Task<IEnumerable<ActivityResource>> LoadCustomResourcesAsync(ActivityHeader instance)
        => _dataLoader.Context.GetOrAddBatchLoader<ActivityHeader, IEnumerable<ActivityResource>>(GetKey(nameof(LoadCustomResourcesAsync)), async (IEnumerable<ActivityHeader> toLoad)
                  =>
                {
                    await _repository.LoadCustomResourcesAsync(toLoad);
                    // Resources is read from each header after the batch call, so the result
                    // depends on that call having filled it on these same instances.
                    return toLoad.ToDictionary<ActivityHeader, ActivityHeader, IEnumerable<ActivityResource>>(key => key, value => value.Resources);
                }
            ).LoadAsync(instance).GetResultAsync();

        public Task<IEnumerable<ActivityUserGroupPermissions>> LoadUserGroupPermissionsAsync(ActivityHeader instance)
        => _dataLoader.Context.GetOrAddBatchLoader<ActivityHeader, IEnumerable<ActivityUserGroupPermissions>>(GetKey(nameof(LoadUserGroupPermissionsAsync)), async (IEnumerable<ActivityHeader> toLoad)
        => {
            await _repository.LoadUserGroupPermissionsAsync(toLoad);
            return toLoad.ToDictionary<ActivityHeader, ActivityHeader, IEnumerable<ActivityUserGroupPermissions>>(key => key, value => value.UserGroupPermissions);
        }
      ).LoadAsync(instance).GetResultAsync();

        public Task<TestCase> LoadTestCaseAsync(ActivityHeader instance)
        => _dataLoader.Context.GetOrAddBatchLoader<ActivityHeader, TestCase>(GetKey(nameof(LoadTestCaseAsync)), async (IEnumerable<ActivityHeader> toLoad)
        => {
            await _repository.LoadTestCaseAsync(toLoad);
            return toLoad.ToDictionary(x => x, x => x.TestCase);
        }
       ).LoadAsync(instance).GetResultAsync();

        public Task<IEnumerable<Activity>> LoadVersionsAsync(ActivityHeader instance)
        => _dataLoader.Context.GetOrAddBatchLoader<ActivityHeader, IEnumerable<Activity>>(GetKey(nameof(LoadVersionsAsync)), async (IEnumerable<ActivityHeader> toLoad) =>
        {
            await _repository.LoadVersionsAsync(toLoad);
            return toLoad.ToDictionary<ActivityHeader, ActivityHeader, IEnumerable<Activity>>(key => key, value => value.Versions);
        }
        ).LoadAsync(instance).GetResultAsync();

        /// <summary>
        /// Projects only Id, Version and ActivityHeaderId of each version, in one query over all
        /// batched header ids, instead of loading full Activity entities.
        /// </summary>
        public Task<IEnumerable<ActivityVersionDto>> GetResumedVersionsAsync(ActivityHeader instance)
            => _dataLoader.Context.GetOrAddBatchLoader<ActivityHeader, IEnumerable<ActivityVersionDto>>(GetKey(nameof(GetResumedVersionsAsync)), async (IEnumerable<ActivityHeader> toLoad) =>
            {
                var versions = await _repository.Store
                .WithIdIn(toLoad.Select(x => x.Id))
                .Include(x => x.Versions)
                .Select(x => x.Versions.Select(y => new ActivityVersionDto()
                {
                    Id = y.Id,
                    Version = y.Version,
                    ActivityHeaderId = y.ActivityHeaderId
                }))
                .SelectMany(x => x)
                .ToListAsync();

                // Each header gets a lazy filter over the shared list by its id, so a header with
                // no versions gets an empty sequence rather than a missing key.
                return toLoad.ToDictionary(key => key,
                    value => versions.Where(x => x.ActivityHeaderId == value.Id));
            }).LoadAsync(instance).GetResultAsync();
    }
}
