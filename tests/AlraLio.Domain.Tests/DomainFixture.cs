using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core.BackgroundJobs;
using AlraLio.Core.Events;
using AlraLio.Core.UoW;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Environments.Builders;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Environments.Serialization;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Engine;
using AlraLio.Domain.Activities.Events;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Dashboards.Services;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Services;
using AlraLio.Domain.Schedules.Events;
using AlraLio.Dtos.Playback;
using AlraLio.HostApi.Playback;
using AlraLio.Providers.AspNetCore;
using AlraLio.Providers.EfCore.SQLite;
using AlraLio.Providers.IO;
using AlraLio.Engine.Rdb;
using AlraLio.Providers.Rdb;

// Each fixture syncs the activity resources through process-wide caches (ActivityMetaResolver) as
// the Host and the Agent do once at start: the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AlraLio.Domain.Tests
{
    /// <summary>The Domain as the Host and the Agent compose it, on a temporary SQLite file, with the job backend and the Host API recorded.</summary>
    public sealed class DomainFixture : IDisposable
    {
        public RecordingJobs Jobs { get; } = new RecordingJobs();
        public RecordingPlaybackApi Api { get; } = new RecordingPlaybackApi();
        public RecordingQueue Queue { get; } = new RecordingQueue();
        public ServiceProvider Services { get; }

        public DomainFixture()
        {
            Services = new ServiceCollection()
                .AddDomainAll()
                .AddDomainAllEngines()
                // What the Agent's AlraLio.Agent.Services adds for RDB activities (AlraLio.Engine.Rdb's engine, AlraLio.Providers.Rdb's error messages).
                .AddEngineRdb()
                .AddRdbServices()
                .AddProvidersEfCoreSQLite($"Data Source={Path.Combine(Path.GetTempPath(), $"alralio-{Guid.NewGuid():N}.sqlite")}")
                .AddIOServices()
                .AddAspNetCoreProvider()
                .AddSingleton<IBackgroundJobManager>(Jobs)
                .AddSingleton<IPlaybackApi>(Api)
                .AddSingleton<IPlaybackManager>(Queue)
                .AddSingleton<ICancellationTokenSourceManager, TokenSources>()
                // AlraLio.Host.Services's dashboard cache, which the Host adds, is left out: its handlers do nothing here.
                .AddSingleton(DispatchProxy.Create<IQualityDashboardMemoryCache, Nothing>())
                .BuildServiceProvider();

            var bus = Services.GetRequiredService<IEventBus>();
            bus.AutoSubscribeEventHandlers();
            bus.AutoSubscribeAtivitiesEventHandlers();
            bus.AutoSubscribeScheduleTriggersEventHandlers();
            // The shared resources the activity kinds declare, which graph project nodes look up.
            InScope(sp => { sp.GetRequiredService<IActivityResourceSynchronizer>().SyncCurrentDomain(); return 0; });
        }

        /// <summary>
        /// Queues the activity for a new environment working in the given folder, as the Host's push
        /// does, and runs it as the Agent's job; what reached the Host's log is in Api.
        /// </summary>
        public async Task RunAsync(long activityId, string workDirectory = "/tmp")
        {
            var environmentId = InScope(sp => sp.GetRequiredService<IManager<EnvironmentSettings, EnvironmentBuilder>>()
                .Create(b => b.SetDisplayName("homologation").SetWorkDirectory(workDirectory).AddOwnerUserGroupPermissions(AllUserGroup.Id)).Id);
            var requestId = InScope(sp => sp.GetRequiredService<IManager<ExecutionRequest, ExecutionRequestBuilder>>().Create(r => r
                .SetActivitySerial(sp.GetRequiredService<IActivityMetaReader>().GetMeta(sp.GetRequiredService<IRepository<Activity>>().Find(activityId)).Serial)
                .SetEnvironment(sp.GetRequiredService<IEnvironmentKeysSerializer>().Serialize(environmentId).Result)
                .SetParameters(new Dictionary<string, string>()).SetServerName("SRV01")).Id);

            await InScopeAsync(async sp => { await sp.GetRequiredService<IPlaybackEngine>().ExecuteAsync(requestId); return 0; });
        }

        /// <summary>One request: the work runs in its own scope, then the unit of work is saved.</summary>
        public T InScope<T>(Func<IServiceProvider, T> work) => InScopeAsync(sp => Task.FromResult(work(sp))).GetAwaiter().GetResult();

        public async Task<T> InScopeAsync<T>(Func<IServiceProvider, Task<T>> work)
        {
            using var scope = Services.CreateScope();
            var http = scope.ServiceProvider.GetRequiredService<IHttpContextAccessor>();
            http.HttpContext = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            try
            {
                var result = await work(scope.ServiceProvider);
                scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChanges();
                return result;
            }
            finally
            {
                http.HttpContext = null;
            }
        }

        public void Dispose() => Services.Dispose();
    }

    public class RecordingJobs : IBackgroundJobManager
    {
        public List<(string Id, string Cron)> Recurring { get; } = new List<(string, string)>();

        public void AddOrUpdateRecurringJob<T>(string recurringJobId, Expression<Action<T>> action, string cronExpression, TimeZoneInfo timeZone)
            => Recurring.Add((recurringJobId, cronExpression));

        public string Enqueue<T>(Expression<Func<T, Task>> action, string parentId = null) => throw new NotSupportedException();
        public string Enqueue<T>(Expression<Action<T>> action, string parentId = null) => throw new NotSupportedException();
        public bool DeleteJobById(string jobId) => throw new NotSupportedException();
        public string Schedule<T>(Expression<Action<T>> action, DateTime when) => throw new NotSupportedException();
        public void DeleteRecurringJobById(string recurrentJobId) => throw new NotSupportedException();
    }

    /// <summary>The Host's playback endpoints as the Agent calls them through AlraLio.HostApi.</summary>
    public class RecordingPlaybackApi : IPlaybackApi
    {
        private long _lastId;
        public ConcurrentDictionary<long, CreatePlaybackLogDto> Logs { get; } = new ConcurrentDictionary<long, CreatePlaybackLogDto>();
        /// <summary>The status and tests of each pushed bag (the bag itself is reset and reused after a push).</summary>
        public ConcurrentQueue<(long Id, UpdatePlaybackLogStatusBag Status, UpdatePlaybackLogTestsBag Tests)> Updates { get; } = new ConcurrentQueue<(long, UpdatePlaybackLogStatusBag, UpdatePlaybackLogTestsBag)>();

        public Task<PlaybackLogDto> CreatePlaybackLogAsync(CreatePlaybackLogDto input)
        {
            var id = Interlocked.Increment(ref _lastId);
            Logs[id] = input;
            return Task.FromResult(new PlaybackLogDto { Id = id });
        }

        public Task<PlaybackLogDto> UpdatePlaybackLogAsync(long id, UpdatePlaybackLogBag input)
        {
            Updates.Enqueue((id, input.Status, input.Tests));
            return Task.FromResult(new PlaybackLogDto { Id = id });
        }

        public Task UpdateExecutionStatusAsync(long id, ExecutionRequestStatusDto status) => Task.CompletedTask;
        public Task<List<ExecutionRequestDto>> SyncQueueAsync(string serverName) => throw new NotSupportedException();
    }

    /// <summary>The Agent's queue: a request created there is enqueued for the playback job.</summary>
    public class RecordingQueue : IPlaybackManager
    {
        public List<long> Enqueued { get; } = new List<long>();
        public void Enqueue(ExecutionRequest req) => Enqueued.Add(req.Id);
        public void Dequeue(ExecutionRequest req) => Enqueued.Remove(req.Id);
    }

    public class Nothing : DispatchProxy
    {
        protected override object Invoke(MethodInfo method, object[] args) => null;
    }

    public class TokenSources : ICancellationTokenSourceManager
    {
        private readonly ConcurrentDictionary<long, CancellationTokenSource> _sources = new ConcurrentDictionary<long, CancellationTokenSource>();
        public void AddCancellationTokenSource(long requestId, CancellationTokenSource source) => _sources[requestId] = source;
        public void RemoveCancellationTokenSource(long requestId) => _sources.TryRemove(requestId, out _);
        public CancellationTokenSource GetCancellationTokenSource(long requestId) => _sources.GetValueOrDefault(requestId);
    }
}
