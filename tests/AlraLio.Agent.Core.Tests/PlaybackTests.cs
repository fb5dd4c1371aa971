using System.Linq;
using System.Threading;
using Hangfire;
using Hangfire.States;
using Microsoft.Extensions.Caching.Memory;
using Xunit;
using AlraLio.Agent.Core.Playback.Events;
using AlraLio.Agent.Core.Playback.Services;
using AlraLio.Core.BackgroundJobs;
using AlraLio.Core.Domain.Events;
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

            manager.Dequeue(request);
            manager.Enqueue(request);
            var run = new CancellationTokenSource();
            new CancellationTokenSourceManager(cache).AddCancellationTokenSource(42, run);
            manager.Dequeue(request);

            var job = client.Created.Single();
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
    }
}
