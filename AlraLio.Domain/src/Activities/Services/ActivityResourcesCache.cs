/*
 * Keeps ActivityResource entries in a scoped cache keyed by name, filled from the whole repository
 * store when the instance is constructed. Later lookups and additions go only to the cache, so Add
 * does not write to the repository.
 */
using System;
using System.Linq;
using AlraLio.Core.Caching;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Services
{
    public class ActivityResourcesCache: IActivityResourcesCache
    {
        private readonly IScopedCache<ActivityResource> _cache;
        private readonly IRepository<ActivityResource> _resources;
        public ActivityResourcesCache(IScopedCache<ActivityResource> cache, IRepository<ActivityResource> resources)
        {
            _cache = cache ?? throw new ArgumentNullException(nameof(cache));
            _resources = resources ?? throw new ArgumentNullException(nameof(resources));

            LoadResources();
        }

        private void LoadResources()
        {
            // ToList reads the whole store once before the cache is filled.
            foreach (var r in _resources.Store.ToList())
            {
                _cache.Set(r.Name, r);
            }
        }

        public bool ResourceAlreadyExists(string name)
        {
            // A resource counts as existing whenever Get returns non-null for the name.
            return _cache.Get(name) != null;
        }

        public ActivityResource Get(string name)
        {
            return _cache.Get(name);
        }

        public void Add(ActivityResource resource)
        {
            _cache.Set(resource.Name, resource);
        }
    }
}
