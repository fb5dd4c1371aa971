/*
 * Maps a SOAP response for GraphQL: the status code as it is, and the response document as its
 * string form, or null when there is no document.
 */
using GraphQL.Types;
using AlraLio.Agent.Services.Proxies.Http.Type;
using AlraLio.Engine.Soap;
using AlraLio.Engine.Soap.Http;
using AlraLio.Engine.Http;

namespace AlraLio.Agent.Services.Proxies.Soap.Type
{
    internal class HttpSoapResponseType : ObjectGraphType<IHttpSoapResponseResource>
    {
        public HttpSoapResponseType()
        {
            Field(x => x.StatusCode);
            Field<StringGraphType>().Name("document").Resolve(x => x.Source.Document?.ToString());
            
        }
    }
}
