/*
 * Defines the GraphQL input for a complete HTTP request, composing the authorization, body,
 * key/value and header input types into one object mapped onto HttpRequestMessageDto.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.Http;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Providers.GraphQL.Mapper.Activities.Http.Inputs
{
    public class HttpRequestMessageInput : InputObjectGraphType<HttpRequestMessageDto>
    {
        public HttpRequestMessageInput()
        {
            // The true argument marks the field nullable, so clients may omit it.
            Field(x => x.Alias, true);
            // When a client omits Timeout, the schema supplies 30.
            Field(x => x.Timeout, true)
                .DefaultValue(30);
            Field(x => x.Url);
            Field(x => x.Description, true);

            Field<HttpAuthorizationInput>("Authorization");
            Field<HttpRequestBodyInput>("Body");
            Field<ListGraphType<StringKeyValueInput>>("Cookies");
            Field<ListGraphType<StringKeyValueInput>>("Query");
            Field<ListGraphType<HttpRequestHeaderInput>>("Headers");

            // Method is explicitly non-null, so a request without it fails validation.
            Field<NonNullGraphType<EnumerationGraphType<HttpRequestMethodDto>>>("Method");

            Field<IntGraphType>("ExpectedResponseStatusCode");
        }
    }
}
