using System.Threading.Tasks;
using AlraLio.Core.Api;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.GraphQL;
using AlraLio.Engine.Http;

namespace AlraLio.AgentApi.Rm
{
    /// <summary>
    /// The Host's client of an Agent's RM services: each call goes through the given connection to
    /// the Agent, which talks to the RM Host and answers with the RM result in Data.
    /// </summary>
    public interface IRmApi
    {
        Task<DefaultResponse> GetReadViewAsync(IHttpRequestHandler agent, HostReadViewInput input);
        Task<DefaultResponse> GetBrokerDataAsync(IHttpRequestHandler agent, HostGetBrokerDataInput input);
        Task<DefaultResponse> GetSchemaAsync(IHttpRequestHandler agent, HostGetFilterParamsInput input);
        Task<DefaultResponse> TestRmHostConectionAsync(IHttpRequestHandler agent, HostTestRmHostConnectionInput input);
        Task<DefaultResponse> GetReadRecordAsync(IHttpRequestHandler agent, AgentReadRecordInput input);
        Task<DefaultResponse> GetProcessRequestAsync(IHttpRequestHandler agent, AgentProcessRequestInput input);
        Task<DefaultResponse> SearchProcessesAsync(IHttpRequestHandler agent, HostSearchProcessesInput input, int pageSize);
        Task<DefaultResponse> GetAvailableServicesAsync(IHttpRequestHandler agent, HostGetRmAvailableServicesInput input);

        /// <summary>
        /// Data holds the <see cref="AlraLio.Dtos.RM.Outputs.SoapRequestTestResult"/> on success.
        /// </summary>
        Task<DefaultResponse> TestSoapRequestAsync(IGraphQLRequestHandler agent, TestSoapRequestDto input);
    }
}
