/*
 * Forwards Host requests to an Agent as GraphQL queries through AgentRequests.RequestAsync. The
 * last argument names the dotted field path whose JSON value becomes the response's Data. Each
 * method only builds the query and its variables from the input. HttpRequestAsync is the one that
 * reworks the result: it rewrites the headers of the returned object in place, then hands the same
 * response back.
 */
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using AlraLio.Core.Api;
using AlraLio.Dtos.AgentProxy.Inputs;
using AlraLio.Engine.GraphQL;

namespace AlraLio.AgentApi.Proxy
{
    /// <summary>
    /// Asks the Agent's GraphQL <c>proxies</c> and <c>activities.cSharpCode</c> fields; Data is the
    /// field's JSON value.
    /// </summary>
    public class ProxyApi : IProxyApi
    {
        /// <summary>
        /// When Data is not an object or has no headers array, the response passes through
        /// unchanged. For example, headers [{key:"Accept", value:"a, b"}] become {"Accept":["a,
        /// b"]}.
        /// </summary>
        public async Task<DefaultResponse> HttpRequestAsync(IGraphQLRequestHandler agent, HostHttpRequestInput input)
        {
            var response = await AgentRequests.RequestAsync<JToken>(agent,
                "query ($request: HttpRequestMessageInput!) { proxies { httpRequest(request: $request) { statusCode body headers { key value } } } }",
                new { input.Request }, "proxies.httpRequest");

            // The Agent sends each header as one key/value pair (its values joined); the Host reads a
            // dictionary of header values.
            if (response.Data is JObject data && data["headers"] is JArray headers)
                data["headers"] = new JObject(headers.Select(h => new JProperty((string)h["key"], new JArray(h["value"]))));

            return response;
        }

        public Task<DefaultResponse> SoapRequestAsync(IGraphQLRequestHandler agent, HostSoapRequestInput input) =>
            AgentRequests.RequestAsync<JToken>(agent,
                "query ($endpoint: String!, $username: String, $password: String, $message: SoapRequestMessageInput!) " +
                "{ proxies { soapRequest(endpoint: $endpoint, username: $username, password: $password, message: $message) { statusCode document } } }",
                new { input.Endpoint, input.Username, input.Password, input.Message }, "proxies.soapRequest");

        /// <summary>
        /// The source and references travel nested under the request variable; Data then carries
        /// isCompilationSuccessful and compilationMessages.
        /// </summary>
        public Task<DefaultResponse> TryCompileAsync(IGraphQLRequestHandler agent, HostCSharpCompileInput input) =>
            AgentRequests.RequestAsync<JToken>(agent,
                "query ($request: CSharpCodeCompilationAttemptInput!) { activities { cSharpCode { tryCompile(request: $request) { isCompilationSuccessful compilationMessages } } } }",
                new { request = new { input.Source, input.References } }, "activities.cSharpCode.tryCompile");
    }
}
