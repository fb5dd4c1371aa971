/*
 * Describes an agent instance in GraphQL with its server name, id, endpoints and an online flag.
 * Field names are written in camel case, and the flag is computed by the entity's IsOnline
 * extension each time it is resolved rather than stored.
 */
using System;
using GraphQL;
using GraphQL.Types;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Agents.Extensions;

namespace AlraLio.Host.Services.Agents.Type
{
    public class AgentInstanceType : ObjectGraphType<AgentInstance>
    {
        public AgentInstanceType()
        {
            Field(x => x.ServerName);
            Field<IdGraphType>().Name(nameof(AgentInstance.Id).ToCamelCase()).Resolve(x => x.Source.Id);
            Field<BooleanGraphType, bool>().Name(nameof(AgentInstanceExtensions.IsOnline).ToCamelCase()).Resolve(CheckIfAgentIsOnline);
            Field(x => x.Endpoints).Name(nameof(AgentInstance.Endpoints).ToCamelCase());
        }

        private bool CheckIfAgentIsOnline(IResolveFieldContext<AgentInstance> context) => context.Source.IsOnline();
    }
}
