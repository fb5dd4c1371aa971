/*
 * Maps the GraphQL input for publishing an agent onto the publish DTO, with four string fields and
 * a string collection of endpoints, under a fixed type name.
 */
using System.Collections.Generic;
using GraphQL.Types;
using AlraLio.HostApi.Agents;

namespace AlraLio.Host.Services.Agents
{
    public class PublishAgentInstanceInput : InputObjectGraphType<PublishAgentInstanceDto>
    {
        public PublishAgentInstanceInput()
        {
            Name = "PublishAgentInstanceInput";
            Field<string>(x => x.ServerName);
            Field<string>(x => x.IpAddress);
            Field<string>(x => x.HostToAgentToken);
            Field<string>(x => x.Version);
            Field<ICollection<string>>(x => x.Endpoints);
        }
    }
}
