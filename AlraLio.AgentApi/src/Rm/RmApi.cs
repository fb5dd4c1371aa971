/*
 * Sends the Host's RM calls to an Agent. Most methods copy the Host input's RM host URL,
 * credentials and call-specific fields into the matching Agent input, then post it with
 * AgentRequests.PostAsync to an api/rm route. Two calls already take Agent inputs and post them
 * unchanged. The SOAP test is the one call that uses GraphQL, and it returns the typed soapRequest
 * result as Data.
 */
using System.Threading.Tasks;
using AlraLio.Core.Api;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;
using AlraLio.Engine.GraphQL;
using AlraLio.Engine.Http;

namespace AlraLio.AgentApi.Rm
{
    /// <summary>
    /// Posts the Agent's own RM inputs to its <c>api/rm</c> routes (the server name only picks the
    /// Agent, so it is not sent); the SOAP test goes through the Agent's <c>proxies.soapRequest</c>.
    /// </summary>
    public class RmApi : IRmApi
    {
        /// <summary>
        /// Besides the URL and credentials, the read view carries the data server name, context and
        /// filter through to the Agent.
        /// </summary>
        public Task<DefaultResponse> GetReadViewAsync(IHttpRequestHandler agent, HostReadViewInput input) =>
            AgentRequests.PostAsync(agent, "api/rm/read-view", new AgentReadViewInput
            {
                RmHostUrl = input.RmHostUrl, Username = input.Username, Password = input.Password,
                DataServerName = input.DataServerName, Context = input.Context, Filter = input.Filter
            });

        /// <summary>
        /// Paging is passed through as given; nothing here checks PageIndex or PageSize.
        /// </summary>
        public Task<DefaultResponse> GetBrokerDataAsync(IHttpRequestHandler agent, HostGetBrokerDataInput input) =>
            AgentRequests.PostAsync(agent, "api/rm/broker-data", new AgentGetBrokerDataInput
            {
                RmHostUrl = input.RmHostUrl, ServiceDescriptor = input.ServiceDescriptor, Username = input.Username, Password = input.Password,
                PageIndex = input.PageIndex, PageSize = input.PageSize, RmDataServerName = input.RmDataServerName
            });

        public Task<DefaultResponse> GetSchemaAsync(IHttpRequestHandler agent, HostGetFilterParamsInput input) =>
            AgentRequests.PostAsync(agent, "api/rm/schema", new AgentGetFilterParamsInput
            {
                RmHostUrl = input.RmHostUrl, Username = input.Username, Password = input.Password, DataServerName = input.DataServerName
            });

        /// <summary>
        /// Sends only the RM host URL and credentials, as GetAvailableServicesAsync does.
        /// </summary>
        public Task<DefaultResponse> TestRmHostConectionAsync(IHttpRequestHandler agent, HostTestRmHostConnectionInput input) =>
            AgentRequests.PostAsync(agent, "api/rm/test-rm-host-connection", new AgentTestRmHostConnectionInput
            {
                RmHostUrl = input.RmHostUrl, Username = input.Username, Password = input.Password
            });

        /// <summary>
        /// The input is already the Agent's type, so it is posted without mapping;
        /// GetProcessRequestAsync works the same way.
        /// </summary>
        public Task<DefaultResponse> GetReadRecordAsync(IHttpRequestHandler agent, AgentReadRecordInput input) =>
            AgentRequests.PostAsync(agent, "api/rm/read-record", input);

        public Task<DefaultResponse> GetProcessRequestAsync(IHttpRequestHandler agent, AgentProcessRequestInput input) =>
            AgentRequests.PostAsync(agent, "api/rm/process-request", input);

        /// <summary>
        /// Only the URL and credentials are taken from the input; the page size comes from the
        /// pageSize argument rather than from the input.
        /// </summary>
        public Task<DefaultResponse> SearchProcessesAsync(IHttpRequestHandler agent, HostSearchProcessesInput input, int pageSize) =>
            AgentRequests.PostAsync(agent, "api/rm/process-search", new AgentSearchProcessesInput
            {
                RmHostUrl = input.RmHostUrl, Username = input.Username, Password = input.Password, PageSize = pageSize
            });

        public Task<DefaultResponse> GetAvailableServicesAsync(IHttpRequestHandler agent, HostGetRmAvailableServicesInput input) =>
            AgentRequests.PostAsync(agent, "api/rm/available-services", new AgentGetRmAvailableServicesInput
            {
                RmHostUrl = input.RmHostUrl, Username = input.Username, Password = input.Password
            });

        /// <summary>
        /// Unlike ProxyApi.SoapRequestAsync, this sends the soapRequest field as a mutation and
        /// reads it into SoapRequestTestResult instead of raw JSON.
        /// </summary>
        public Task<DefaultResponse> TestSoapRequestAsync(IGraphQLRequestHandler agent, TestSoapRequestDto input) =>
            AgentRequests.RequestAsync<SoapRequestTestResult>(agent,
                "mutation ($endpoint: String!, $username: String, $password: String, $message: SoapRequestMessageInput!) " +
                "{ proxies { soapRequest(endpoint: $endpoint, username: $username, password: $password, message: $message) { statusCode document } } }",
                new { input.Endpoint, input.Username, input.Password, input.Message }, "proxies.soapRequest");
    }
}
