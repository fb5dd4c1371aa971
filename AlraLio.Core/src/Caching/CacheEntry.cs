/*
 * Pairs a cached value with its options and a UTC creation time; whether the entry has expired is
 * judged by the options against that time.
 */
using System;

namespace AlraLio.Core.Caching
{
    public class CacheEntry<T> : CacheEntry
    {
        public CacheEntry(T value, CacheEntryOptions options)
        {
            Value = value;
            Options = options;
        }

        public T Value { get; internal set; }
    }

    public abstract class CacheEntry
    {
        public DateTime CreatedAt { get; internal set; }
        public CacheEntryOptions Options { get; internal set; }
        public bool IsExpired => Options.IsExpired(this);

        protected CacheEntry()
        {
            // Set at construction, so every new entry written to a cache starts its lifetime
            // again.
            CreatedAt = DateTime.UtcNow;
        }
    }
}
