using System.Threading.Tasks;
using AlraLio.Core.Api;
using AlraLio.Dtos.AgentProxy.Inputs;
using AlraLio.Engine.GraphQL;

namespace AlraLio.AgentApi.Proxy
{
    /// <summary>
    /// The Host's client of an Agent's proxies: each call goes through the given GraphQL connection to
    /// the Agent, which runs the request (or compiles the code) and answers with its result in Data.
    /// </summary>
    public interface IProxyApi
    {
        /// <summary>
        /// Data holds the <see cref="AlraLio.Dtos.AgentProxy.Outputs.HttpProxyResponseDto"/> on success.
        /// </summary>
        Task<DefaultResponse> HttpRequestAsync(IGraphQLRequestHandler agent, HostHttpRequestInput input);

        /// <summary>
        /// Data holds the <see cref="AlraLio.Dtos.AgentProxy.Outputs.SoapProxyResponseDto"/> on success.
        /// </summary>
        Task<DefaultResponse> SoapRequestAsync(IGraphQLRequestHandler agent, HostSoapRequestInput input);

        /// <summary>
        /// Data holds the <see cref="AlraLio.Dtos.AgentProxy.Outputs.CSharpCompileResponseDto"/> on success.
        /// </summary>
        Task<DefaultResponse> TryCompileAsync(IGraphQLRequestHandler agent, HostCSharpCompileInput input);
    }
}
