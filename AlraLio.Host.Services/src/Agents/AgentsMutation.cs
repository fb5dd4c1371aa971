/*
 * Exposes a publishInstance GraphQL mutation with a required data argument. The argument is bound
 * to the publish DTO, its fields are handed to the agent instance manager, and the published
 * instance is returned through the publish type.
 */
using GraphQL;
using GraphQL.Types;
using System;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Agents.Services;
using AlraLio.Host.Services.Agents.Type;
using AlraLio.HostApi.Agents;

namespace AlraLio.Host.Services.Agents
{
    public class AgentsMutation : ObjectGraphType
    {
        private readonly IAgentInstanceManager _agents;

        /// <summary>
        /// Chains to the private constructor, which registers the field before _agents is set; this
        /// works because the resolver reads _agents only when a request runs.
        /// </summary>
        public AgentsMutation(IAgentInstanceManager agents) : this()
        {
            _agents = agents ?? throw new ArgumentNullException(nameof(agents));
        }

        AgentsMutation()
        {
            FieldAsync<PublishAgentInstanceType>(
                name: "publishInstance",
                arguments: new QueryArguments(new QueryArgument<NonNullGraphType<PublishAgentInstanceInput>>() { Name = "data" }),
                resolve: async context => await PublishInstance(context));
        }

        private async System.Threading.Tasks.Task<AgentInstance> PublishInstance(IResolveFieldContext<object> context)
        {
            var data = context.GetArgument<PublishAgentInstanceDto>("data");

            return await _agents.PublishAsync(data.ServerName, data.IpAddress, data.HostToAgentToken, data.Version, data.Endpoints);
        }
    }
}
