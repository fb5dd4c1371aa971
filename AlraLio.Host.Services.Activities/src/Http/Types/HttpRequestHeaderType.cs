/*
 * Presents one HTTP header entry as a GraphQL object: the header name as key and its possibly
 * multiple values as a string list.
 */
using GraphQL.Types;
using System.Collections.Generic;

namespace AlraLio.Host.Services.Activities.Http.Types
{
    public class HttpRequestHeaderType : ObjectGraphType<KeyValuePair<string, IEnumerable<string>>>
    {
        public HttpRequestHeaderType( )
        {
            Field( x => x.Key );
            Field<ListGraphType<StringGraphType>>( ).Name( "values" ).Resolve( x => x.Source.Value );
        }

    }
}
