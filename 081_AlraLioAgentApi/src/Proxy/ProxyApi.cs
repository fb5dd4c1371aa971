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
        // Headers are not asked for: the Agent's httpRequest `headers` field ([StringKeyValue]) fails
        // to resolve multi-valued headers, so HttpProxyResponseDto.Headers stays null.
        public Task<DefaultResponse> HttpRequestAsync(IGraphQLRequestHandler agent, HostHttpRequestInput input) =>
            AgentRequests.RequestAsync<JToken>(agent,
                "query ($request: HttpRequestMessageInput!) { proxies { httpRequest(request: $request) { statusCode body } } }",
                new { input.Request }, "proxies.httpRequest");

        public Task<DefaultResponse> SoapRequestAsync(IGraphQLRequestHandler agent, HostSoapRequestInput input) =>
            AgentRequests.RequestAsync<JToken>(agent,
                "query ($endpoint: String!, $username: String, $password: String, $message: SoapRequestMessageInput!) " +
                "{ proxies { soapRequest(endpoint: $endpoint, username: $username, password: $password, message: $message) { statusCode document } } }",
                new { input.Endpoint, input.Username, input.Password, input.Message }, "proxies.soapRequest");

        public Task<DefaultResponse> TryCompileAsync(IGraphQLRequestHandler agent, HostCSharpCompileInput input) =>
            AgentRequests.RequestAsync<JToken>(agent,
                "query ($request: CSharpCodeCompilationAttemptInput!) { activities { cSharpCode { tryCompile(request: $request) { isCompilationSuccessful compilationMessages } } } }",
                new { request = new { input.Source, input.References } }, "activities.cSharpCode.tryCompile");
    }
}
