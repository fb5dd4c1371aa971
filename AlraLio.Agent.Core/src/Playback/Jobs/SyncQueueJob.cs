using Hangfire;
using System;
using System.Net;
using AlraLio.Core.UoW;
using AlraLio.Domain.Agents.Services;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Abstractions.Patterns;
using AlraLio.Core.Domain.Services;
using AlraLio.Dtos.Generics;
using AlraLio.HostApi;

namespace AlraLio.Agent.Core.Playback.Jobs
{
    public class SyncQueueJob : ISyncQueueJob
    {
        private readonly IManager<ExecutionRequest, ExecutionRequestBuilder> _requests;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IBackgroundJobClient _client;
        private readonly IAlraLioHostApi _api;

        public SyncQueueJob(
            IManager<ExecutionRequest, ExecutionRequestBuilder> requests,
            IUnitOfWork unitOfWork,
            IBackgroundJobClient client,
            IAlraLioHostApi api)
        {
            _requests = requests ?? throw new ArgumentNullException(nameof(requests));
            _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
            _client = client ?? throw new ArgumentNullException(nameof(client));
            _api = api ?? throw new ArgumentNullException(nameof(api));
        }

        /// <summary>
        /// Pulls this agent's queue from the host, creates local requests for unknown ids, and
        /// requeues waiting runs that already have a Hangfire job. Does nothing until the agent has
        /// registered.
        /// </summary>
        public void Execute()
        {
            var agent = Singleton<StaticAgentInstanceContext>.Instance.CurrentAgentInstance;

            if (agent == null)
                return;

            // The queue is requested by the registered server name.
            var dtos = _api.Playback.SyncQueueAsync(agent.ServerName).GetAwaiter().GetResult();

            foreach(var dto in dtos)
            {
                var entity = _requests.Repository.Find(dto.Id);

                if (entity == null)
                {
                    _requests.Create(req =>
                    {
                        req.SetId(dto.Id);
                        req.SetActivitySerial(dto.ActivitySerial);
                        req.SetEnvironment(dto.Environment.ToDictionary());
                        req.SetParameters(dto.Parameters.ToDictionary());
                        // The local machine's DNS host name is stored here, which may differ from
                        // the configured ServerName used for the sync.
                        req.SetServerName(Dns.GetHostName());
                    });
                }

                // New entities have no job id yet, so only requests that already existed, and that
                // this agent is not running and has not finished, are requeued.
                if (entity != null && !string.IsNullOrEmpty(entity.BackgroundJobId) && entity.Status < ExecutionRequestStatus.Running)
                    _client.Requeue(entity.BackgroundJobId);
            }

            // One save at the end commits every request created in the loop together.
            _unitOfWork.SaveChanges();
        }
    }
}
