/*
 * Maps a stored HTTP request message to GraphQL under the entity's own name. Headers, query,
 * cookies, body and authorization are delegated to the header, key-value, body and authorization
 * types.
 */
using GraphQL.Types;
using System.Linq;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Engine.Http;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Activities.Http.Types
{
    internal class HttpRequestMessageType : ObjectGraphType<HttpRequestMessage>
    {
        public HttpRequestMessageType( )
        {
            Name = nameof(HttpRequestMessage);
            Field( x => x.Url );
            Field(x => x.Timeout);
            Field( x => x.Description, true );
            Field<EnumerationGraphType<HttpMethod>>( ).Name( "Method" ).Resolve( x => x.Source.Method );
            // ToList turns the header, query and cookie collections into lists for the list
            // fields; a null collection resolves to null rather than an empty list.
            Field<ListGraphType<HttpRequestHeaderType>>( ).Name( "Headers" ).Resolve( x => x.Source.Headers?.ToList( ) );
            Field<ListGraphType<StringKeyValueType>>( ).Name( nameof( HttpRequestMessage.Query ) ).Resolve( x => x.Source.Query?.ToList( ) );
            Field<ListGraphType<StringKeyValueType>>( ).Name( nameof( HttpRequestMessage.Cookies ) ).Resolve( x => x.Source.Cookies?.ToList( ) );
            Field<HttpRequestBodyType>( ).Name( nameof( HttpRequestMessage.Body ) ).Resolve( x => x.Source.Body );
            Field<HttpAuthorizationType>( ).Name( nameof( HttpRequestMessage.Authorization ) ).Resolve( x => x.Source.Authorization );
            // Exposed as a nullable int, so a message with no expected status code resolves to
            // null.
            Field<IntGraphType, int?>( "default" ).Name( "ExpectedResponseStatusCode" ).Resolve( x => x.Source.ExpectedResponseStatusCode );
        }
    }
}
