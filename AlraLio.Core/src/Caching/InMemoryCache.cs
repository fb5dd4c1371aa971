using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Timers;

namespace AlraLio.Core.Caching
{
    /// <summary>
    /// One class serves every cache lifetime interface; the lifetime comes from how it is
    /// registered. The container that made it disposes it, which stops its sweep timer.
    /// </summary>
    public class InMemoryCache<T> : ITransientCache<T>, ICache<T>, IScopedCache<T>, ISingletonCache<T>, IDisposable
    {
        private readonly IDictionary<object, CacheEntry<T>> _dict;
        private readonly Timer _timer;

        public InMemoryCache()
        {
            _dict = new ConcurrentDictionary<object, CacheEntry<T>>();
            // Every minute expired entries are swept; until then they stay in memory but reads
            // hide them.
            _timer = new Timer
            {
                Interval = TimeSpan.FromMinutes(1).TotalMilliseconds,
                AutoReset = true,
                Enabled = true
            };
            // The handler runs on a thread pool thread, hence the concurrent dictionary.
            _timer.Elapsed += RemoveExpiredEntries;
        }

        public T Get(object key)
        {
            CacheEntry<T> entry = GetEntry(key);
            return entry == null ? default(T) : entry.Value;
        }

        public CacheEntry<T> GetEntry(object key)
        {
            // Check and read are one step, so a key removed concurrently reads as missing.
            if (_dict.TryGetValue(key, out CacheEntry<T> entry))
            {

                // Expired entries read as missing, and null is returned the same way as for an
                // unknown key.
                if (entry == null || entry.IsExpired)
                    return null;

                return entry;
            }
            return null;
        }

        public void Remove(object key)
        {
            _dict.Remove(key);
        }

        public CacheEntry<T> Set(object key, T value, Action<CacheEntryOptions> options = null)
        {
            CacheEntryOptions o = new CacheEntryOptions();
            options?.Invoke(o);

            return _dict[key] = new CacheEntry<T>(value, o);
        }

        /// <summary>
        /// Counts expired entries not yet swept, so it can report false when every read would miss.
        /// </summary>
        public bool IsEmpty() =>
            _dict.Count == 0;

        private void RemoveExpiredEntries(object sender, ElapsedEventArgs e)
        {
            // Keys are collected first and removed afterwards.
            List<object> expiredKeys = new List<object>();
            foreach (var kvp in _dict)
            {
                if (kvp.Value.IsExpired)
                    expiredKeys.Add(kvp.Key);
            }

            expiredKeys.ForEach(key => _dict.Remove(key));
        }

        public void Dispose() =>
            _timer.Dispose();
    }
}
