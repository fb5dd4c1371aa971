/*
 * Cache contract keyed by any object; GetEntry exposes the creation time and options alongside the
 * value.
 */
using System;

namespace AlraLio.Core.Caching
{
    public interface ICache<T>
    {
        T Get(object key);
        void Remove(object key);
        CacheEntry<T> GetEntry(object key);
        CacheEntry<T> Set(object key, T value, Action<CacheEntryOptions> options = null);
        bool IsEmpty();
    }
}
