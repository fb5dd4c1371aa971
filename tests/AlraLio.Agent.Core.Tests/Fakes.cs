/*
 * Test doubles for the Agent's outside dependencies. A Host API records what the Agent sends and
 * gives fixed answers. A Hangfire job client keeps the jobs it creates and their state changes in
 * lists. A DispatchProxy stub answers any interface call from one function. The tests read the
 * public fields directly after running a job.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Hangfire;
using Hangfire.Common;
using Hangfire.States;
using AlraLio.Dtos.Playback;
using AlraLio.HostApi;
using AlraLio.HostApi.Agents;
using AlraLio.HostApi.Mails;
using AlraLio.HostApi.Playback;

namespace AlraLio.Agent.Core.Tests
{
    /// <summary>The Host as the Agent sees it through AlraLio.HostApi's interfaces.</summary>
    public class FakeHostApi : IAlraLioHostApi, IAgentsApi, IPlaybackApi
    {
        public PublishAgentInstanceDto Published;
        public AgentInstanceContext Context;
        public string SyncedServerName;
        public List<ExecutionRequestDto> Queue = new List<ExecutionRequestDto>();
        public List<(long Id, ExecutionRequestStatusDto Status)> Statuses = new List<(long, ExecutionRequestStatusDto)>();

        /// <summary>
        /// Agents and Playback lead back to this object, so all calls land on the recorded fields;
        /// Mails is null.
        /// </summary>
        public IAgentsApi Agents => this;
        public IMailsApi Mails => null;
        public IPlaybackApi Playback => this;
        public void SetAgentContext(AgentInstanceContext context) => Context = context;

        public Task<AgentInstanceDto> PublishAsync(PublishAgentInstanceDto data)
        {
            Published = data;
            // Id 7 and this token are what the tests expect in the agent context after publishing.
            return Task.FromResult(new AgentInstanceDto { Id = 7, AgentToHostToken = "agent-to-host" });
        }

        public Task<List<ExecutionRequestDto>> SyncQueueAsync(string serverName)
        {
            SyncedServerName = serverName;
            // Hands back the test's own Queue list, which the test fills before the job runs.
            return Task.FromResult(Queue);
        }

        public Task UpdateExecutionStatusAsync(long id, ExecutionRequestStatusDto status)
        {
            Statuses.Add((id, status));
            return Task.CompletedTask;
        }

        public Task<AgentInstanceDto> GetByServerNameAsync(string serverName) => throw new NotSupportedException();
        public Task<PlaybackLogDto> CreatePlaybackLogAsync(CreatePlaybackLogDto input) => throw new NotSupportedException();
        public Task<PlaybackLogDto> UpdatePlaybackLogAsync(long id, UpdatePlaybackLogBag input) => throw new NotSupportedException();
    }

    /// <summary>Hangfire's client with the job storage left out: records what is created and every state change.</summary>
    public class FakeJobClient : IBackgroundJobClient
    {
        public List<Job> Created = new List<Job>();
        public List<(string JobId, string State)> StateChanges = new List<(string, string)>();

        public string Create(Job job, IState state)
        {
            Created.Add(job);
            // Ids follow creation order, so the first job is job-1.
            return "job-" + Created.Count;
        }

        public bool ChangeState(string jobId, IState state, string expectedState)
        {
            // The expected state is ignored and every change succeeds.
            StateChanges.Add((jobId, state.Name));
            return true;
        }
    }

    /// <summary>Any interface, answered by one function of the called method and its arguments.</summary>
    public class Stub<T> : DispatchProxy where T : class
    {
        private Func<MethodInfo, object[], object> _answer;

        public static T Of(Func<MethodInfo, object[], object> answer)
        {
            // The proxy comes back typed as T, so it is cast through object to Stub<T> to set the
            // answer.
            var stub = Create<T, Stub<T>>();
            ((Stub<T>)(object)stub)._answer = answer;
            return stub;
        }

        /// <summary>
        /// Every member call, property getters included, goes to the answer function with its
        /// MethodInfo and arguments.
        /// </summary>
        protected override object Invoke(MethodInfo method, object[] args) => _answer(method, args);
    }
}
