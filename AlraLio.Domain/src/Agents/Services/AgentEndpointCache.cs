/*
 * Keeps one endpoint per server name in memory, each valid for 60 seconds after it was stored.
 * Entries live in a concurrent dictionary, so callers on different threads can read and write
 * without their own locking. Expired entries are removed lazily, when a read finds them, rather
 * than on a timer.
 */
using System;
using System.Collections.Concurrent;


namespace AlraLio.Domain.Agents.Services
{
    public class AgentEndpointCache : IAgentEndpointCache
    {
        /// <summary>
        /// Lifetime of an entry, in seconds, measured from CachedAt in UTC.
        /// </summary>
        public const int CACHE_DURATION_IN_SECONDS = 60;

        private readonly ConcurrentDictionary<string, CachedEndpoint> _cache;

        public AgentEndpointCache()
        {
            _cache = new ConcurrentDictionary<string, CachedEndpoint>();
        }

        /// <summary>
        /// Returns false for a missing or expired entry and removes the expired one. Keys are
        /// compared exactly, so callers must normalise case themselves. Example: an entry stored at
        /// time t is returned at t+59s and dropped at t+60s, since the test is &gt;= 60.
        /// </summary>
        public bool TryGetEndpoint(string serverName, out string endpoint)
        {
            if (string.IsNullOrWhiteSpace(serverName))
            {
                throw new ArgumentException("O nome do servidor não pode ser nulo ou vazio", nameof(serverName));
            }

            endpoint = null;

            if (!_cache.TryGetValue(serverName, out var cachedEndpoint))
            {
                return false;
            }

            if ((DateTime.UtcNow - cachedEndpoint.CachedAt).TotalSeconds >= CACHE_DURATION_IN_SECONDS)
            {
                _cache.TryRemove(serverName, out _);
                return false;
            }

            endpoint = cachedEndpoint.Endpoint;
            return true;
        }

        public void SetEndpoint(string serverName, string endpoint)
        {
            if (string.IsNullOrWhiteSpace(serverName))
            {
                throw new ArgumentException("O nome do servidor não pode ser nulo ou vazio", nameof(serverName));
            }

            if (string.IsNullOrWhiteSpace(endpoint))
            {
                throw new ArgumentException("O endpoint não pode ser nulo ou vazio", nameof(endpoint));
            }

            var cachedEndpoint = new CachedEndpoint
            {
                Endpoint = endpoint,
                CachedAt = DateTime.UtcNow
            };

            // Overwrites any earlier entry for the name and restarts its 60-second lifetime.
            _cache.AddOrUpdate(serverName, cachedEndpoint, (key, old) => cachedEndpoint);
        }

        public void RemoveEndpoint(string serverName)
        {
            if (string.IsNullOrWhiteSpace(serverName))
            {
                throw new ArgumentException("O nome do servidor não pode ser nulo ou vazio", nameof(serverName));
            }

            _cache.TryRemove(serverName, out _);
        }


        public void Clear()
        {
            _cache.Clear();
        }

        private class CachedEndpoint
        {
            public string Endpoint { get; set; }
            public DateTime CachedAt { get; set; }
        }

    }
}
