/*
 * Describes one HTTP header as GraphQL input: Key is inferred from the DTO property, while Values
 * is declared as a string list so one header can carry several values.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.Http.ValueObjects;
using AlraLio.Dtos.Activities.Http;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Providers.GraphQL.Mapper.Activities.Http.Inputs
{
    public class HttpRequestHeaderInput : InputObjectGraphType<HttpRequestHeaderDto>
    {
        public HttpRequestHeaderInput()
        {
            Field(x => x.Key);
            Field<ListGraphType<StringGraphType>>("Values");
        }
    }
}
