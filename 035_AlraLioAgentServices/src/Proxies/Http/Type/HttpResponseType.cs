using GraphQL.Types;
using AlraLio.Engine.Http;

namespace AlraLio.Agent.Services.Proxies.Http.Type
{
    public class HttpResponseType : ObjectGraphType<IHttpResponseResource>
    {
        public HttpResponseType()
        {
            Field(x => x.StatusCode);
            Field(x => x.Body);
            Field(x => x.Headers);
        }
    }
}
