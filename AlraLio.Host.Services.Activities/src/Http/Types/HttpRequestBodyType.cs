/*
 * Exposes a request body's content and media type as GraphQL fields inferred from the
 * HttpRequestBody properties.
 */
using GraphQL.Types;
using AlraLio.Domain.Activities.Http.ValueObjects;

namespace AlraLio.Host.Services.Activities.Http.Types
{
    internal class HttpRequestBodyType : ObjectGraphType<HttpRequestBody>
    {
        public HttpRequestBodyType( )
        {
            Field( x => x.Content );
            Field( x => x.MediaType );
        }
    }
}
