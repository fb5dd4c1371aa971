/*
 * Keeps a single WinForms request in the memory cache under one fixed key and updates its progress
 * as actions run. AddNewRequest stores a request, replacing any earlier one, and ExecuteRequest
 * reads it back and runs its plan. Each action-executed event from the executor records the
 * percentage and action result on the cached request and stores it again. A request must be added
 * before execution, and the entry lapses after five minutes without access.
 */
using System;
using System.Threading;
using Microsoft.Extensions.Caching.Memory;
using AlraLio.Domain.Activities.WinForms.Contracts;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Engine.WinForms;
using AlraLio.Engine.WinForms.Abstractions.Events;

namespace AlraLio.Agent.Services.Activities.WinForms.Services
{
    public class WinFormsRequestManager : IWinFormsRequestManager
    {
        private const string CacheKey = "CURRENT_WINFORM_REQUEST";
        private const int MAX_CACHE_EXPIRATION_MINUTES = 5;
        private readonly IMemoryCache _cache;
        private readonly IWinFormsActionCollectionExecutor _executor;

        public WinFormsRequestManager(
            IMemoryCache cache,
            IWinFormsActionCollectionExecutor executor)
        {
            _cache = cache ?? throw new ArgumentNullException(nameof(cache));
            _executor = executor ?? throw new ArgumentNullException(nameof(executor));
            _executor.OnAfterExecuteAction += OnAfterExecution;
        }

        /// <summary>
        /// Reads the request, changes it and writes it back; storing it again also restarts its
        /// sliding five-minute window, keeping a long-running execution's progress in the cache.
        /// </summary>
        private void OnAfterExecution(object sender, WinFormsActionExecutedEventArgs e)
        {
            var request = GetCurrentRequest();
            request.Percentage = e.ExecutedPercentage;
            request.ExecutedActions.Add(e.ActionResult);
            SetCurrentRequest(request);
        }

        public void AddNewRequest(WinFormsRequestExecution winFormsRequestExecution) =>
            SetCurrentRequest(winFormsRequestExecution);

        public WinFormsRequestExecution GetCurrentRequest() =>
            _cache.Get<WinFormsRequestExecution>(CacheKey);

        public void ExecuteRequest(CancellationToken cancellationToken)
        {
            var request = GetCurrentRequest();
            _executor.Execute(request.WinFormsExecutionPlan, cancellationToken);
        }

        private void SetCurrentRequest(WinFormsRequestExecution request)
        {
            var memoryCacheEntryOptions = new MemoryCacheEntryOptions()
                .SetPriority(CacheItemPriority.Low)
                .SetSlidingExpiration(TimeSpan.FromMinutes(MAX_CACHE_EXPIRATION_MINUTES));

            _cache.Set(CacheKey, request, memoryCacheEntryOptions);
        }
    }
}
