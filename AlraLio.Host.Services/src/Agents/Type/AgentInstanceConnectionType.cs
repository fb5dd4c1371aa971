/*
 * Describes the GraphQL output for an agent connection: the chosen endpoint as a string and an
 * online flag, both read straight from the DTO, with the flag true only when the endpoint is
 * non-blank.
 */
using GraphQL.Types;
using AlraLio.Host.Services.Agents.Dtos;

namespace AlraLio.Host.Services.Agents.Type
{
    public class AgentInstanceConnectionType : ObjectGraphType<AgentInstanceConnectionDto>
    {
        public AgentInstanceConnectionType()
        {
            Field<StringGraphType>()
                .Name(nameof(AgentInstanceConnectionDto.AvailableEndpoint))
                .Resolve(ctx => ctx.Source.AvailableEndpoint);

            Field<BooleanGraphType>()
                .Name(nameof(AgentInstanceConnectionDto.IsOnline))
                .Resolve(ctx => ctx.Source.IsOnline);
        }
    }
}
