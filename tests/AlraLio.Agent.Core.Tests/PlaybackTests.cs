/*
 * Tests the Agent's playback pieces without Hangfire storage or a Host. It covers enqueuing and
 * dequeuing an execution request through the job manager, pushing request status changes to the
 * Host, and retrying a failed engine run. Cancellation sources live in a MemoryCache, so two
 * CancellationTokenSourceManager instances over one cache see the same registrations.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Hangfire;
using Hangfire.States;
using Microsoft.Extensions.Caching.Memory;
using Xunit;
using AlraLio.Agent.Core.Playback.Events;
using AlraLio.Agent.Core.Playback.Services;
using AlraLio.Core.BackgroundJobs;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.UoW;
using AlraLio.Domain.Activities.Services;
using AlraLio.Engine.Activities;
using AlraLio.Domain.Playback.Engine;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Agent.Core.Tests
{
    public class PlaybackTests
    {
        [Fact]
        public void Enqueue_KeepsTheJobId_AndDequeue_CancelsTheRunRegisteredInAnotherScope_AndDeletesTheJob()
        {
            var client = new FakeJobClient();
            var cache = new MemoryCache(new MemoryCacheOptions());
            var manager = new AgentPlaybackManager(
                new HangfireBackgroundJobManager(client, Stub<IRecurringJobManager>.Of((method, args) => null)),
                new CancellationTokenSourceManager(cache));
            var request = new ExecutionRequest { Id = 42 };

            // Dequeuing before any job exists must change no state: the only state change asserted
            // is the delete of job-1.
            manager.Dequeue(request);
            manager.Enqueue(request);
            var run = new CancellationTokenSource();
            // Registered through a second manager on the same cache, as another scope would, so
            // Dequeue must find the run through the cache.
            new CancellationTokenSourceManager(cache).AddCancellationTokenSource(42, run);
            manager.Dequeue(request);

            var job = client.Created.Single();
            // The job runs IPlaybackEngine.ExecuteAsync with the request id, 42 as a long.
            Assert.Equal((typeof(IPlaybackEngine), nameof(IPlaybackEngine.ExecuteAsync), (object)42L), (job.Type, job.Method.Name, job.Args.Single()));
            Assert.Equal("job-1", request.BackgroundJobId);
            Assert.True(run.IsCancellationRequested);
            Assert.Equal(new[] { ("job-1", DeletedState.StateName) }, client.StateChanges);
        }

        [Theory]
        [InlineData(ExecutionRequestStatus.Running)]
        [InlineData(ExecutionRequestStatus.Done)] // the host's queue serves a request until it is Done
        public void StatusChanges_ArePushedToTheHost(ExecutionRequestStatus status)
        {
            var api = new FakeHostApi();

            new OnExecutionRequestModifiedUpdateHostStatus(api).Execute(
                new EntityModified<ExecutionRequest> { Entity = new ExecutionRequest { Id = 5, Status = status } });

            Assert.Equal(new[] { "5 " + status }, api.Statuses.Select(s => s.Id + " " + s.Status));
        }

        [Fact]
        public async Task A_run_that_throws_gives_back_its_cancellation_source_so_the_jobs_retry_runs_it_again()
        {
            var request = new ExecutionRequest { Id = 9 };
            // The repository answers every call with the request, and the other collaborators
            // answer null, so the run fails; the test checks only the kind of failure.
            var engine = new PlaybackEngine(Stub<IRepository<ExecutionRequest>>.Of((method, args) => Task.FromResult(request)),
                new FakeHostApi(), Stub<IActivitySerializer>.Of((method, args) => null), Stub<IActivityExecutor>.Of((method, args) => null),
                Stub<IUnitOfWork>.Of((method, args) => 0), new CancellationTokenSourceManager(new MemoryCache(new MemoryCacheOptions())));

            var first = await Record.ExceptionAsync(() => engine.ExecuteAsync(request.Id));
            // Same engine and same cache, so a source still registered for id 9 would make this
            // second run fail differently.
            var retry = await Record.ExceptionAsync(() => engine.ExecuteAsync(request.Id));

            // The retry fails as the run did, not on a cancellation source left registered.
            Assert.Equal(first.GetType(), retry.GetType());
        }
    }
}
