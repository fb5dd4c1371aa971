/*
 * Sends agent-related GraphQL operations through a shared request handler and maps part of each
 * response to AgentInstanceDto. One method queries an agent instance by server name, and the other
 * publishes an instance and reads back the identifiers the host assigns to it.
 */
using System;
using System.Dynamic;
using System.Net.Http;
using System.Threading.Tasks;
using AlraLio.Engine.GraphQL;
using AlraLio.Engine.Http;
using AlraLio.HostApi.Agents;

namespace AlraLio.HostApi.Client.Agents
{
    internal class AgentsApi : IAgentsApi
    {
        private readonly IGraphQLRequestHandler _requests;

        public AgentsApi(IGraphQLRequestHandler requests)
        {
            if (requests == null) throw new ArgumentNullException(nameof(requests));
            _requests = requests;
        }

        public async Task<AgentInstanceDto> GetByServerNameAsync(string serverName)
        {
            // Only isOnline is selected, so the other fields of the returned DTO are not filled by
            // this query; the value is read from the agents.instance path of the response.
            return (await _requests.RequestAsync("query ($serverName: String!){agents{instance(serverName: $serverName){isOnline}}}", new { serverName })).GetValue<AgentInstanceDto>("agents.instance");
        }

        public async Task<AgentInstanceDto> PublishAsync(PublishAgentInstanceDto data)
        {
            // DTO properties are copied one by one into the camel-case field names of the
            // mutation's input, so data must not be null.
            return (await _requests.RequestAsync(@"mutation ($data: PublishAgentInstanceInput!) { 
                    agents {
                        publishInstance(data: $data) {
                            id
                            agentToHostToken
                        }
                    }   
                }", new
            {
                data = new
                {
                    serverName = data.ServerName,
                    ipAddress = data.IpAddress,
                    hostToAgentToken = data.HostToAgentToken,
                    version = data.Version,
                    endpoints = data.Endpoints
                }
            })).GetValue<AgentInstanceDto>("agents.publishInstance");
        }
    }
}
