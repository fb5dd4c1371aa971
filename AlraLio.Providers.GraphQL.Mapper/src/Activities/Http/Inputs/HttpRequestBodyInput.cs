/*
 * Exposes the request body DTO's Content and MediaType properties as GraphQL input fields, with
 * their types inferred from the properties.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.Http.ValueObjects;
using AlraLio.Dtos.Activities.Http;

namespace AlraLio.Providers.GraphQL.Mapper.Activities.Http.Inputs
{
    public class HttpRequestBodyInput : InputObjectGraphType<HttpRequestBodyDto>
    {
        public HttpRequestBodyInput()
        {
            Field(x => x.Content);
            Field(x => x.MediaType);
        }
    }
}
