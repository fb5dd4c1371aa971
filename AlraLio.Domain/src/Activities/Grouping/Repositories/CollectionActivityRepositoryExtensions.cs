/*
 * Extension methods that fill a CollectionActivity's Items, and optionally each item's Activity,
 * by running an Include query whose results Entity Framework Core attaches to the tracked
 * instance. The single-instance methods act only when the instance is tracked and Items is not yet
 * loaded; otherwise they do nothing.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Grouping.Entities;

namespace AlraLio.Domain.Activities.Grouping.Repositories
{
    public static class CollectionActivityRepositoryExtensions
    {
        public static void LoadItems(this IRepository<CollectionActivity> repository, CollectionActivity instance)
        {
            var tracked = repository.Entry(instance);
            if (tracked.IsAttached())
            {
                if (!tracked.IsCollectionLoaded(x => x.Items))
                {
                    repository.Store.Where(x => x.Id == instance.Id).Include(x => x.Items).Load();
                }
            }
        }

        public static void LoadItemsAndActivities(this IRepository<CollectionActivity> repository, CollectionActivity instance)
        {
            var tracked = repository.Entry(instance);
            if (tracked.IsAttached())
            {
                // If Items is already loaded, this whole step is skipped, so item Activity
                // navigations stay unloaded even when they are missing.
                if (!tracked.IsCollectionLoaded(x => x.Items))
                {
                    repository.Store.Where(x => x.Id == instance.Id).Include(x => x.Items)
                        .ThenInclude(x => x.Activity).Load();
                }
            }
        }

        public static Task LoadItemsAsync(this IRepository<CollectionActivity> repository, CollectionActivity instance)
        {
            var tracked = repository.Entry(instance);
            if (tracked.IsAttached())
            {
                if (!tracked.IsCollectionLoaded(x => x.Items))
                {
                    return repository.Store.Where(x => x.Id == instance.Id).Include(x => x.Items).LoadAsync();
                }
            }

            return Task.CompletedTask;
        }

        public static Task LoadItemsAsync(this IRepository<CollectionActivity> repository, params CollectionActivity[] instances)
        {
            // An empty array returns a completed task, and a single instance goes through the
            // tracked and loaded checks above. Two or more instances skip those checks and load in
            // one query by id; for example, ids 1, 2 and 3 give one WithIdIn query.
            if (!instances.Any())
            {
                return Task.CompletedTask;
            }

            if (instances.Length == 1)
            {
                return LoadItemsAsync(repository, instances.First());
            }

            var ids = instances.Select(x => x.Id).ToArray();
            return repository.Store.WithIdIn(ids).Include(x => x.Items).LoadAsync();
        }
    }
}
