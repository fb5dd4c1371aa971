/*
 * Decides expiry from an optional time-to-live; an entry whose options have no TTL never expires.
 */
using System;

namespace AlraLio.Core.Caching
{
    public class CacheEntryOptions
    {
        public TimeSpan? TimeToLive { get; set; }

        public bool IsExpired(CacheEntry entry)
        {
            // With a 5-minute TTL, an entry created at t counts as expired from t+5 min exactly,
            // since the test uses <=.
            if (TimeToLive != null)
                if ((entry.CreatedAt + TimeToLive)
                    <= DateTime.UtcNow)
                    return true;

            return false;
        }
    }
}
