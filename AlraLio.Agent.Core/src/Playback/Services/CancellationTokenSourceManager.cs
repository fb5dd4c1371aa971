/*
 * Keeps one cancellation token source per execution request id in a single dictionary stored in
 * the memory cache, so every scoped instance sees the same entries. Each operation takes a static
 * lock shared by all instances, then reads the dictionary, changes it and writes it back.
 * AgentPlaybackManager looks sources up by request id to cancel a run.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Threading;
using System.Collections.Generic;
using AlraLio.Domain.Playback.Services;

namespace AlraLio.Agent.Core.Playback.Services
{
    public sealed class CancellationTokenSourceManager : ICancellationTokenSourceManager
    {
        public const string CacheKey = "Execution_request_cancellation_token_sources";
        private readonly IMemoryCache _cache;
        private static readonly object _sync = new object();

        public CancellationTokenSourceManager(IMemoryCache cache)
        {
            _cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        public void AddCancellationTokenSource(long requestId, CancellationTokenSource cancellationTokenSource)
        {
            // Read, modify, write back, under a lock so concurrent callers do not overwrite each
            // other's change.
            lock (_sync)
            {
                var tokenSources = GetCancellationTokenSources();
                // Dictionary.Add throws ArgumentException if the request id is already registered.
                tokenSources.Add(requestId, cancellationTokenSource);
                SetCancellationTokenSources(tokenSources);
            }
        }

        public CancellationTokenSource GetCancellationTokenSource(long requestId)
        {
            lock (_sync)
            {
                if (GetCancellationTokenSources().TryGetValue(requestId, out CancellationTokenSource tokenSource))
                {
                    return tokenSource;
                }
            }

            // An unknown id yields null rather than throwing, so callers must check.
            return null;
        }

        public void RemoveCancellationTokenSource(long requestId)
        {
            lock (_sync)
            {
                var tokenSources = GetCancellationTokenSources();
                // Removing an id that is absent is a no-op.
                tokenSources.Remove(requestId);
                SetCancellationTokenSources(tokenSources);
            }
        }

        private IDictionary<long, CancellationTokenSource> GetCancellationTokenSources()
        {
            var tokenSources = _cache.Get<IDictionary<long, CancellationTokenSource>>(CacheKey);
            // A missing entry yields a fresh empty dictionary, which is cached only once an add or
            // remove writes it back.
            return tokenSources ?? new Dictionary<long, CancellationTokenSource>();
        }

        private void SetCancellationTokenSources(IDictionary<long, CancellationTokenSource> cancellationTokenSources)
        {
            // NeverRemove keeps the entry from being evicted under memory pressure, which would
            // drop every registered source.
            var cacheEntryOptionsBuilder = new MemoryCacheEntryOptions()
                .SetPriority(CacheItemPriority.NeverRemove);

            _cache.Set(CacheKey, cancellationTokenSources, cacheEntryOptionsBuilder);
        }
    }
}
