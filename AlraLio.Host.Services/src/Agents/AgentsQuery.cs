/*
 * Exposes two GraphQL query fields keyed by a required serverName argument. Both load the agent
 * through the batching loader, which matches the value against the server name ignoring case or
 * against the IP address. The instance field returns the entity as it is. The agentConnection
 * field asks the connection status resolver for the most available endpoint of that agent and
 * wraps it in a DTO whose online flag depends on that endpoint being non-blank.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Threading.Tasks;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Agents.Services;
using AlraLio.Host.Services.Agents.Dtos;
using AlraLio.Host.Services.Agents.DataLoader;
using AlraLio.Host.Services.Agents.Type;

namespace AlraLio.Host.Services.Agents
{
    class AgentsQuery : ObjectGraphType
    {
        private readonly IAgentInstanceLoader _agents;
        private readonly IAgentConnectionStatusResolver _agentConnectionStatusResolver;

        public AgentsQuery(IAgentInstanceLoader agents, IAgentConnectionStatusResolver agentConnectionStatusResolver)
        {
            _agents = agents ?? throw new ArgumentNullException(nameof(agents));
            _agentConnectionStatusResolver = agentConnectionStatusResolver ?? throw new ArgumentNullException(nameof(agentConnectionStatusResolver));

            FieldAsync<AgentInstanceType, AgentInstance>(
                name: "instance",
                arguments: new QueryArguments(new QueryArgument<NonNullGraphType<StringGraphType>> { Name = "serverName" }),
                resolve: context => GetInstanceByServerName(context));

            FieldAsync<AgentInstanceConnectionType, AgentInstanceConnectionDto>(
                name: "agentConnection",
                arguments: new QueryArguments(new QueryArgument<NonNullGraphType<StringGraphType>> { Name = "serverName", Description = "Servidor do Agent" }),
                resolve: context => GetAgentConnectionByServerName(context));
        }

        private Task<AgentInstance> GetInstanceByServerName(IResolveFieldContext<object> context)
        {
            var serverName = context.GetArgument<string>("serverName");

            // The loader's task is returned directly, so several instance fields in one request
            // share a single repository query.
            return _agents.LoadAgentByServerNameOrIPAddressAsync(serverName);
        }

        private async Task<AgentInstanceConnectionDto> GetAgentConnectionByServerName(IResolveFieldContext<object> context)
        {
            var serverName = context.GetArgument<string>("serverName");

            AgentInstance agent = await _agents.LoadAgentByServerNameOrIPAddressAsync(serverName);

            // The endpoint choice is left entirely to the resolver; this method only wraps its
            // result.
            var availableEndpoint = _agentConnectionStatusResolver.GetMostAvailableEndpoint(agent);

            return new AgentInstanceConnectionDto()
            {
                AvailableEndpoint = availableEndpoint
            };
        }
    }
}
