/*
 * Tests the Agent's two recurring jobs. The publisher registers the agent with the Host and makes
 * the answer the process-wide current agent. The queue sync reconciles the Host's queue with the
 * locally stored execution requests. Each test sets the current agent first, and the sync job does
 * nothing while that agent is null. The Host, the Hangfire client, the repository, the manager and
 * the unit of work are fakes or proxy stubs whose calls the tests count and record.
 */
using System.Collections.Generic;
using System.Linq;
using Hangfire.States;
using Microsoft.Extensions.Options;
using Xunit;
using AlraLio.Abstractions.Patterns;
using AlraLio.Agent.Core.Agents;
using AlraLio.Agent.Core.Playback.Jobs;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.UoW;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Agents.Services;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Dtos.Playback;

namespace AlraLio.Agent.Core.Tests
{
    /// <summary>The recurring jobs share the process-wide current agent, so they run one after another here.</summary>
    public class AgentJobsTests
    {
        private readonly FakeHostApi _api = new FakeHostApi();
        private readonly FakeJobClient _jobs = new FakeJobClient();
        private readonly Dictionary<long, ExecutionRequest> _stored = new Dictionary<long, ExecutionRequest>();
        /// <summary>
        /// These count the requests made by the manager's Create and the SaveChanges calls; the ids
        /// handed out start at 1.
        /// </summary>
        private int _created, _saves;

        private static AgentInstance CurrentAgent
        {
            get => Singleton<StaticAgentInstanceContext>.Instance.CurrentAgentInstance;
            set => Singleton<StaticAgentInstanceContext>.Instance.CurrentAgentInstance = value;
        }

        private void RunSyncQueueJob()
        {
            // Looks the id up in _stored. An id the test did not store gives null, and the job
            // then creates that request, as with request 1 in the second sync test.
            var repository = Stub<IRepository<ExecutionRequest>>.Of((method, args) => _stored.GetValueOrDefault((long)args[0]));
            // Create answers a fresh request with the next id, and any other member called on the
            // manager answers the repository stub.
            var requests = Stub<IManager<ExecutionRequest, ExecutionRequestBuilder>>.Of((method, args) =>
                method.Name == "Create" ? new ExecutionRequest { Id = ++_created } : repository);
            var unitOfWork = Stub<IUnitOfWork>.Of((method, args) => method.Name == "SaveChanges" ? ++_saves : 0);

            new SyncQueueJob(requests, unitOfWork, _jobs, _api).Execute();
        }

        [Fact]
        public void Publisher_RegistersWithTheHost_ThenBecomesTheCurrentAgent()
        {
            CurrentAgent = null;
            var options = new AgentInstanceOptions { ServerName = "srv01", HostToAgentToken = "host-to-agent", Endpoints = new[] { "http://srv01:5000" }, Version = "1.2" };

            new AgentInstancePublisherJob(_api, Options.Create(options)).Execute();

            Assert.Equal(("srv01", "host-to-agent", "http://srv01:5000"), (_api.Published.ServerName, _api.Published.HostToAgentToken, _api.Published.Endpoints.Single()));
            // The fake answers the publish with id 7 and token agent-to-host, and both must reach
            // the host API's context and the resolver's current agent.
            Assert.Equal("agent-to-host", _api.Context.AgentToHostToken);
            var agent = new AgentInstanceContextResolver().CurrentAgentInstance;
            Assert.Equal((7L, "agent-to-host", "srv01"), (agent.Id, agent.AgentToHostToken, agent.ServerName));
        }

        [Fact]
        public void SyncQueue_DoesNothingBeforeTheAgentHasPublished()
        {
            CurrentAgent = null;

            RunSyncQueueJob();

            Assert.Null(_api.SyncedServerName);
            Assert.Equal(0, _saves);
        }

        [Fact]
        public void SyncQueue_CreatesTheUnknownRequests_RequeuesKnownOnesThatHaveAJob_AndSavesOnce()
        {
            CurrentAgent = new AgentInstance { Id = 7, ServerName = "srv01" };
            _api.Queue.AddRange(new[] { 1L, 2L, 3L }.Select(id => new ExecutionRequestDto { Id = id }));
            _stored[2] = new ExecutionRequest { Id = 2, BackgroundJobId = "job-2" };
            _stored[3] = new ExecutionRequest { Id = 3 };

            RunSyncQueueJob();

            Assert.Equal("srv01", _api.SyncedServerName);
            Assert.Equal(1, _created);
            // Trace: 1 is not stored, so it is created. 2 has job-2, so only it is moved back to
            // Enqueued. 3 has no job id, so it changes no state.
            Assert.Equal(new[] { ("job-2", EnqueuedState.StateName) }, _jobs.StateChanges);
            Assert.Equal(1, _saves);
        }

        [Fact]
        public void SyncQueue_DoesNotRequeueARequestThisAgentIsRunningOrHasFinished()
        {
            CurrentAgent = new AgentInstance { Id = 7, ServerName = "srv01" };
            _api.Queue.AddRange(new[] { 1L, 2L }.Select(id => new ExecutionRequestDto { Id = id }));
            _stored[1] = new ExecutionRequest { Id = 1, BackgroundJobId = "job-1", Status = ExecutionRequestStatus.Running };
            _stored[2] = new ExecutionRequest { Id = 2, BackgroundJobId = "job-2", Status = ExecutionRequestStatus.Done };

            RunSyncQueueJob();

            Assert.Empty(_jobs.StateChanges);
        }
    }
}
