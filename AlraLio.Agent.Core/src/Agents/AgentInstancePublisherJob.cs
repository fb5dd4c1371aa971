/*
 * Registers this agent with the host and records the result in memory. Execute copies the options
 * into a publish request and blocks on the host call. It then passes the returned context to the
 * API client. Last, it stores a full AgentInstance in the process-wide static context, which the
 * context resolver and the queue sync read.
 */
using Microsoft.Extensions.Options;
using System;
using System.Linq;
using AlraLio.Abstractions.Patterns;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Agents.Services;
using AlraLio.HostApi;
using AlraLio.HostApi.Agents;

namespace AlraLio.Agent.Core.Agents
{
    public class AgentInstancePublisherJob : IAgentInstancePublisherJob
    {
        private readonly AgentInstanceOptions _options;
        private readonly IAlraLioHostApi _api;

        public AgentInstancePublisherJob(IAlraLioHostApi api, IOptions<AgentInstanceOptions> options)
        {
            _api = api ?? throw new ArgumentNullException(nameof(api));
            _options = options?.Value ?? throw new ArgumentNullException(nameof(options));
        }

        public void Execute()
        {
            var dto = new PublishAgentInstanceDto()
            {
                ServerName = _options.ServerName,
                Version = _options.Version,
                IpAddress = _options.IpAddress,
                HostToAgentToken = _options.HostToAgentToken,
                Endpoints = _options.Endpoints.ToList(),
            };

            // If publishing throws, the static context keeps its previous instance, and the queue
            // sync keeps skipping while that instance is null.
            var result = _api.Agents.PublishAsync(dto).GetAwaiter().GetResult();
            _api.SetAgentContext(result.ToAgentInstanceContext());

            var context = Singleton<StaticAgentInstanceContext>.Instance;
            // Id and the agent-to-host token come from the host's answer; every other field
            // repeats the options that were sent.
            context.CurrentAgentInstance = new AgentInstance()
            {
                Id = result.Id,
                AgentToHostToken = result.AgentToHostToken,
                Endpoints = _options.Endpoints.ToList(),
                HostToAgentToken = _options.HostToAgentToken,
                ServerName = _options.ServerName,
                Version = _options.Version,
                IpAddress = _options.IpAddress,
            };
        }
    }
}
