/*
 * Finds a reachable endpoint of a stored agent by sending a heartbeat GraphQL query to all of its
 * endpoints at once and taking the first one that answers without errors. The agent is looked up
 * by server name, ignoring case, through the repository. Its host-to-agent token goes into a
 * header on both the probe and the returned handlers. REST connections reuse an endpoint kept in
 * the shared endpoint cache under the lower-cased server name, while the GraphQL path and the
 * status checks probe every time. Synchronous members block on the asynchronous probe, and an
 * agent with no answering endpoint surfaces as AgentUnavaliableException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Agents.Exceptions;
using AlraLio.Engine.GraphQL;
using AlraLio.Engine.Http;


namespace AlraLio.Domain.Agents.Services
{
    public class AgentConnectionStatusResolver : IAgentConnectionStatusResolver
    {
        public const string HOST_TO_AGENT_TOKEN_HEADER_KEY = "X-TF-HostToAgentToken";
        /// <summary>
        /// Timeout handed to each heartbeat request as RequestTimeout; every call site in this
        /// class passes this value.
        /// </summary>
        public const int MOST_AVAILABLE_ENDPOINT_REQUEST_TIMEOUT = 3000;

        private readonly IGraphQLRequestHandler _requestHandler;
        private readonly IGraphQLRequestHandlerFactory _graphQLRequestHandlerFactory;
        private readonly IRepository<AgentInstance> _agentRepository;
        private readonly IHttpRequestHandlerFactory _httpRequestHandlerFactory;
        private readonly IAgentEndpointCache _endpointCache;

        public AgentConnectionStatusResolver(IGraphQLRequestHandler requestHandler, IGraphQLRequestHandlerFactory graphQLRequestHandlerFactory, IRepository<AgentInstance> agentRepository, IHttpRequestHandlerFactory httpRequestHandlerFactory, IAgentEndpointCache endpointCache)
        {
            _requestHandler = requestHandler ?? throw new ArgumentNullException(nameof(requestHandler));
            _graphQLRequestHandlerFactory = graphQLRequestHandlerFactory ?? throw new ArgumentNullException(nameof(graphQLRequestHandlerFactory));
            _agentRepository = agentRepository ?? throw new ArgumentNullException(nameof(agentRepository));
            _httpRequestHandlerFactory = httpRequestHandlerFactory ?? throw new ArgumentNullException(nameof(httpRequestHandlerFactory));
            _endpointCache = endpointCache ?? throw new ArgumentNullException(nameof(endpointCache));
        }

        /// <summary>
        /// Builds an HTTP handler for the agent's base endpoint, without the /graphql suffix. The
        /// agent lookup runs before the cache check, so an unknown server name throws
        /// InvalidOperationException even when the cache holds an entry for it.
        /// </summary>
        public async Task<IHttpRequestHandler> GetRestOnlineConnection(string serverName)
        {
            var agent = await GetAgentInstanceAsync(serverName);

            var headers = GetAgentHeaders(agent);

            // Lower-casing makes "SRV01" and "srv01" share one cache entry, because the cache
            // compares keys exactly.
            var cacheKey = serverName.ToLower();

            if (_endpointCache.TryGetEndpoint(cacheKey, out var cachedEndpoint))
            {
                return _httpRequestHandlerFactory.CreateHandler(cachedEndpoint, headers);
            }

            // graphQl: false makes the probe return the bare endpoint, which is what the cache
            // holds. If no endpoint answers, AgentUnavaliableException is thrown and nothing is
            // cached.
            var avaliableEndpoint = await InternalGetMostAvailableEndpointAsync(agent, MOST_AVAILABLE_ENDPOINT_REQUEST_TIMEOUT, graphQl: false);

            _endpointCache.SetEndpoint(cacheKey, avaliableEndpoint);

            return _httpRequestHandlerFactory.CreateHandler(avaliableEndpoint, headers);
        }

        /// <summary>
        /// Matches ServerName ignoring case and throws InvalidOperationException instead of
        /// returning null when no agent matches.
        /// </summary>
        private async Task<AgentInstance> GetAgentInstanceAsync(string serverName)
        {
            var agent = await _agentRepository.FirstOrDefaultAsync(x => x.ServerName.ToLower() == serverName.ToLower());

            if (agent is null)
            {
                throw new InvalidOperationException("O Agent associado ao servidor informado não foi iniciado ainda.");
            }

            return agent;
        }

        /// <summary>
        /// Blocks on the probe and returns a new GraphQL handler whose default endpoint includes
        /// the /graphql suffix. It neither reads nor fills the endpoint cache, and a failed probe
        /// is not caught here.
        /// </summary>
        public IGraphQLRequestHandler GetGraphQlOnlineConnection(AgentInstance agent)
        {
            var avaliableEndpoint = InternalGetMostAvailableEndpointAsync(agent, MOST_AVAILABLE_ENDPOINT_REQUEST_TIMEOUT).WaitAndGetResult();

            var requestHandler = _graphQLRequestHandlerFactory.CreateHandler();
            requestHandler.SetDefaultEndpoint(avaliableEndpoint);

            return requestHandler;
        }

        /// <summary>
        /// Looks the agent up asynchronously, then runs the same blocking probe as the overload
        /// that takes an agent.
        /// </summary>
        public async Task<IGraphQLRequestHandler> GetGraphQlOnlineConnection(string serverName)
        {
            var agent = await GetAgentInstanceAsync(serverName);

            return GetGraphQlOnlineConnection(agent);
        }

        /// <summary>
        /// Catches every exception and returns string.Empty when the agent has no endpoints or none
        /// answers, so callers must test for an empty result rather than catch.
        /// </summary>
        public string GetMostAvailableEndpoint(AgentInstance agent)
        {
            var avaliableEndpoint = string.Empty;
            try
            {
                avaliableEndpoint = InternalGetMostAvailableEndpointAsync(agent, MOST_AVAILABLE_ENDPOINT_REQUEST_TIMEOUT).WaitAndGetResult();
            }
            catch (Exception)
            {
                //eat it
            }


            return avaliableEndpoint;
        }

        /// <summary>
        /// True once any endpoint answers the heartbeat. Only AgentUnavaliableException is caught
        /// and turned into false; other exceptions leave the method.
        /// </summary>
        public bool IsOnline(AgentInstance agent)
        {
            try
            {
                var avaliableEndpoint = InternalGetMostAvailableEndpointAsync(agent, MOST_AVAILABLE_ENDPOINT_REQUEST_TIMEOUT).WaitAndGetResult();
                return true;
            }
            catch (AgentUnavaliableException)
            {
                return false;
            }
        }

        /// <summary>
        /// Starts one check per endpoint concurrently and returns the first non-blank result in
        /// completion order, not list order. Example: with endpoints A and B, if A's check finishes
        /// first with null and B's finishes later with its URL, A is dropped and B is returned. A
        /// null or empty endpoint list throws AgentUnavaliableException without a server name.
        /// Running out of checks throws it with agent.ServerName.
        /// </summary>
        private async Task<string> InternalGetMostAvailableEndpointAsync(AgentInstance agent, int requestTimeout = MOST_AVAILABLE_ENDPOINT_REQUEST_TIMEOUT, bool graphQl = true)
        {
            if (agent?.Endpoints is null || !agent.Endpoints.Any())
            {
                throw new AgentUnavaliableException();
            }

            // One token source is shared by all checks so the winner can cancel the requests still
            // in flight; it is disposed when the block exits.
            using (var cts = new CancellationTokenSource())
            {
                var tasks = agent.Endpoints.Select(endpoint => CheckEndpointStatusAsync(agent, endpoint, requestTimeout, graphQl, cts)).ToList();

                while (tasks.Any())
                {
                    Task<string> completedTask = await Task.WhenAny(tasks);
                    // Removing the finished task is what ends the loop; without it, WhenAny would
                    // keep returning the same completed task.
                    tasks.Remove(completedTask);

                    try
                    {
                        var result = await completedTask;
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            // Cancels the slower checks. Their cancellations are swallowed inside
                            // CheckEndpointStatusAsync, and their tasks are not awaited.
                            cts.Cancel();
                            return result;
                        }
                    }
                    catch
                    {
                        // eat exception. continues a resolve attempt.
                    }
                }
            }

            throw new AgentUnavaliableException(agent.ServerName);
        }

        private async Task<string> CheckEndpointStatusAsync(AgentInstance agent, string endpoint, int timeout, bool graphQl, CancellationTokenSource cts)
        {
            try
            {
                var agentGraphQlEndpoint = endpoint + "/graphql";

                var headers = GetAgentHeaders(agent);

                var request = new GraphQLRequestInput { Query = "{ heartbeat }", Endpoint = agentGraphQlEndpoint, Headers = headers, RequestTimeout = timeout };

                var response = await _requestHandler.RequestAsync(request, cancellationToken: cts.Token);

                if (response is not null && !response.HasErrors())
                {
                    return graphQl ? agentGraphQlEndpoint : endpoint;
                }
            }
            catch
            {
                // eat it.   
            }

            return null;
        }

        /// <summary>
        /// Builds a new dictionary on each call with a single header holding the agent's
        /// HostToAgentToken.
        /// </summary>
        private IDictionary<string, IEnumerable<string>> GetAgentHeaders(AgentInstance agent)
        {
            var headers = new Dictionary<string, IEnumerable<string>>();

            headers.Add(HOST_TO_AGENT_TOKEN_HEADER_KEY, new[] { agent.HostToAgentToken });

            return headers;
        }

    }
}
