/*
 * Returns the cached value for a key, or creates, stores and returns a new one.
 */
using System;

namespace AlraLio.Core.Caching
{
    public static class CacheExtensions
    {
        public static T GetOrCreate<T>(this ICache<T> cache, object key, Func<T> creator, Action<CacheEntryOptions> options)
        {
            CacheEntryOptions entryOptions = new CacheEntryOptions();
            options?.Invoke(entryOptions);

            CacheEntry<T> entry = cache.GetEntry(key);
            // Expiry is checked with the caller's options, not the ones stored in the entry, so a
            // shorter TTL here can force an early refresh.
            if (entry != null && !entryOptions.IsExpired(entry))
                return entry.Value;

            // creator runs only on a miss or an expired entry, and its result is stored under the
            // same options.
            return cache.Set(key, creator(), options).Value;
        }
    }
}
