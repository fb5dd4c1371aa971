using System.Collections.Generic;
using System.Linq;
using GraphQL.Types;
using AlraLio.Providers.GraphQL.Types;
using AlraLio.Engine.Http;

namespace AlraLio.Agent.Services.Proxies.Http.Type
{
    public class HttpResponseType : ObjectGraphType<IHttpResponseResource>
    {
        public HttpResponseType()
        {
            Field(x => x.StatusCode);
            Field(x => x.Body);
            // No graph type maps a dictionary: each header goes out as a key/value pair, its values joined as HTTP joins them.
            Field<ListGraphType<StringKeyValueType>>("headers").Resolve(x => x.Source.Headers?.Select(h => new KeyValuePair<string, string>(h.Key, string.Join(", ", h.Value))));
        }
    }
}
