/*
 * Adds the agent-to-host token to every agent instance field, for use as the publish mutation's
 * result.
 */
using System;
using GraphQL;
using AlraLio.Domain.Agents.Entities;

namespace AlraLio.Host.Services.Agents.Type
{
    public class PublishAgentInstanceType : AgentInstanceType
    {
        public PublishAgentInstanceType() : base()
        {
            Field(x => x.AgentToHostToken)
                .Name(nameof(AgentInstance.AgentToHostToken).ToCamelCase());
        }
    }
}
