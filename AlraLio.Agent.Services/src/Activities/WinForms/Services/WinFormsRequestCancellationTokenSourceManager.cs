/*
 * Tracks one CancellationTokenSource per WinForms request id, in a dictionary stored under a fixed
 * key in the injected memory cache. Creating a request makes a new Guid and source and stores
 * them, cancelling looks the id up and signals its source, and removing drops the entry. Each
 * write replaces the whole dictionary and marks it as never evicted under memory pressure. A
 * static lock serializes the read-modify-write paths of create and remove.
 */
using Microsoft.Extensions.Caching.Memory;
using System;
using System.Collections.Generic;
using System.Threading;
using AlraLio.Domain.Activities.WinForms.Contracts;
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Agent.Services.Activities.WinForms.Services
{
    public sealed class WinFormsRequestCancellationTokenSourceManager : IWinFormsRequestCancellationTokenSourceManager
    {
        public const string CacheKey = "Activities_winForms_request_cancellation_token_sources";
        private readonly IMemoryCache _cache;
        /// <summary>
        /// Static, so one lock is shared by all instances of this class, not held per manager.
        /// </summary>
        private static readonly object SyncRoot = new object();

        public WinFormsRequestCancellationTokenSourceManager(IMemoryCache cache)
        {
            _cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        public WinFormsCancellationRequest CreateCancellationRequest()
        {
            var request = new WinFormsCancellationRequest
            {
                WinFormsRequestId = Guid.NewGuid(),
                CancellationTokenSource = new CancellationTokenSource(),
            };

            // Read, add, write back under a lock so concurrent calls do not interleave.
            lock (SyncRoot)
            {
                var cancellationTokenSources = GetCancellationTokenSources();
                cancellationTokenSources.Add(request.WinFormsRequestId, request.CancellationTokenSource);
                SetCancellationTokenSources(cancellationTokenSources);
            }
            
            return request;
        }


        public void CancelRequest(Guid winFormsRequestId)
        {
            // Reads without taking the lock, and an unknown id does nothing. Cancel(true) rethrows
            // the first exception raised by a registered callback at once instead of collecting
            // the exceptions into an AggregateException.
            if (GetCancellationTokenSources().TryGetValue(winFormsRequestId, out var cancellationTokenSource))
            {
                cancellationTokenSource.Cancel(true);
            }
        }

        public void RemoveCancellationTokenSource(Guid winFormsRequestId)
        {
            lock (SyncRoot)
            {
                var cancellationTokenSources = GetCancellationTokenSources();
                cancellationTokenSources.Remove(winFormsRequestId);
                SetCancellationTokenSources(cancellationTokenSources);
            }
        }

        public IDictionary<Guid, CancellationTokenSource> GetCancellationTokenSources()
        {
            var winFormsCancellationTokens = _cache.Get<IDictionary<Guid, CancellationTokenSource>>(CacheKey);

            // When the cache has no entry yet, a new empty dictionary is returned; it is stored
            // only once a caller passes it to SetCancellationTokenSources.
            return winFormsCancellationTokens ?? new Dictionary<Guid, CancellationTokenSource>();
        }

        private void SetCancellationTokenSources(IDictionary<Guid, CancellationTokenSource> cancellationTokenSources)
        {
            // NeverRemove keeps the entry from being evicted during cache compaction, and no
            // expiration is set on it.
            var options = new MemoryCacheEntryOptions()
                .SetPriority(CacheItemPriority.NeverRemove);

            _cache.Set(CacheKey, cancellationTokenSources, options);
        }
    }
}
