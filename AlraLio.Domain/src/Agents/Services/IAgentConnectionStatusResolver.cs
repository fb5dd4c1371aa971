/*
 * Resolves online connections to agents. It returns REST or GraphQL handlers by server name,
 * asynchronously, or a GraphQL handler for an agent instance synchronously. It also answers
 * whether an agent is online and which of its endpoints is most available.
 */
using AlraLio.Domain.Agents.Entities;
using AlraLio.Engine.GraphQL;
using AlraLio.Engine.Http;
using System.Threading.Tasks;

namespace AlraLio.Domain.Agents.Services
{
    public interface IAgentConnectionStatusResolver
    {
        Task<IHttpRequestHandler> GetRestOnlineConnection(string serverName);
        IGraphQLRequestHandler GetGraphQlOnlineConnection(AgentInstance agent);
        Task<IGraphQLRequestHandler> GetGraphQlOnlineConnection(string serverName);
        bool IsOnline(AgentInstance agent);
        string GetMostAvailableEndpoint(AgentInstance agent);
    }
}
