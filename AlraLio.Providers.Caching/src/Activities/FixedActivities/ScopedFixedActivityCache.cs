/*
 * Serves fixed activities keyed by their runtime type, filling a scoped cache lazily from the
 * activity repository. Each lookup first checks whether the cache holds anything; if it is empty,
 * it loads the fixed activities, then reads the requested entry.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Caching;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.FixedActivities.Entities;

namespace AlraLio.Providers.Caching.Activities.FixedActivities
{
    public class ScopedFixedActivityCache: IScopedFixedActivityCache
    {
        private readonly IScopedCache<FixedActivity> _cache;
        private readonly IRepository<Activity> _repository;

        public ScopedFixedActivityCache(IScopedCache<FixedActivity> cache, IRepository<Activity> repository)
        {
            _cache = cache ?? throw new ArgumentNullException(nameof(cache));
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        }

        public async Task<FixedActivity> GetAsync(Type fixedActivityType)
        {
            await EnsureIsLoadedAsync();
            return _cache.Get(fixedActivityType);
        }

        private async Task EnsureIsLoadedAsync()
        {
            if (_cache.IsEmpty())
            {
                // Loads every activity into memory, then keeps only FixedActivity instances; if
                // none exist the cache stays empty, so each later lookup queries again.
                var fixedActivities = (await _repository.Store.ToListAsync()).OfType<FixedActivity>();

                foreach (var fixedActivity in fixedActivities)
                {
                    // The key is the concrete subclass type, so GetAsync must be given that exact
                    // type.
                    _cache.Set(fixedActivity.GetType(), fixedActivity, null);
                }
            }
        }
    }
}
