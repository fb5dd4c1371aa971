/*
 * Probes an agent's endpoints in order with a GraphQL heartbeat query and returns a handler bound
 * to the first endpoint that answers without errors. IsOnline turns that probe into a boolean.
 * Both members are marked obsolete in favour of a resolver service.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Agents.Exceptions;
using AlraLio.Engine.GraphQL;
using AlraLio.Engine.Http.Internal;

namespace AlraLio.Domain.Agents.Extensions
{
    /// <summary>
    /// Métodos de extensão para trabalhar com agents
    /// </summary>
    public static class AgentInstanceExtensions
    {
        /// <summary>
        /// Obtém uma conexão online com o agent
        /// </summary>
        /// <param name="agent"></param>
        /// <returns></returns>
        [Obsolete("Utilizar o serviço IAgentConnectionStatusResolver")]
        public static IGraphQLRequestHandler GetOnlineConnection(this AgentInstance agent)
        {
            // A null agent throws the parameterless exception, so its ServerName is unset.
            if (agent == null) 
                throw new AgentUnavaliableException();

            var httpClient = new HttpClient();
            // The one-second timeout applies only to probing; the returned handler uses a fresh
            // HttpClient with default settings and no token header.
            httpClient.Timeout = TimeSpan.FromSeconds(1);
            var handler = new GraphQLRequestHandler(new HttpRequestHandler(httpClient));
            
            foreach (var endpoint in agent.Endpoints)
            {
                try
                {
                    handler.SetDefaultEndpoint($"{endpoint}/graphql");

                    // Headers are cleared before each attempt so the token header is present once,
                    // not once per endpoint tried.
                    httpClient.DefaultRequestHeaders.Clear();
                    httpClient.DefaultRequestHeaders.Add("X-TF-HostToAgentToken", agent.HostToAgentToken);

                    var response = handler.Query("{ heartbeat }");
                    if (!response.HasErrors())
                    {
                        var okConnection = new GraphQLRequestHandler(new HttpRequestHandler(new HttpClient()));
                        okConnection.SetDefaultEndpoint($"{endpoint}/graphql");
                        
                        return okConnection;
                    }
                }
                catch { }
            }

            // Reached when there are no endpoints or every endpoint failed or threw.
            throw new AgentUnavaliableException(agent.ServerName);
        }

        /// <summary>
        /// Efetua teste de conexão e verifica se o agent está online
        /// </summary>
        /// <param name="agent"></param>
        /// <returns></returns>
        [Obsolete("Utilizar o serviço IAgentConnectionStatusResolver")]
        public static bool IsOnline(this AgentInstance agent)
        {
            // Only the unavailable exception becomes false; anything else, such as a null
            // Endpoints collection, propagates.
            try
            {
                agent.GetOnlineConnection();
                return true;
            }
            catch (AgentUnavaliableException)
            {
                return false;
            }
        }
    }
}
