/*
 * Builds the entry point for the host's GraphQL API. One HttpClient is wrapped by an HTTP request
 * handler, a GraphQL handler uses that handler with a normalized default endpoint, and the agents,
 * mails and playback clients all share the GraphQL handler. Because they share the HttpClient, a
 * token set by SetAgentContext becomes a default header on every later request from all three.
 */
using Microsoft.Extensions.Options;
using System;
using System.Net.Http;
using AlraLio.Engine.GraphQL;
using AlraLio.Engine.Http;
using AlraLio.Engine.Http.Internal;
using AlraLio.HostApi.Agents;
using AlraLio.HostApi.Client.Agents;
using AlraLio.HostApi.Client.Mails;
using AlraLio.HostApi.Client.Playback;
using AlraLio.HostApi.Mails;
using AlraLio.HostApi.Playback;

namespace AlraLio.HostApi.Client
{
    public class AlraLioHostApi : IAlraLioHostApi
    {
        private readonly HttpClient _httpClient;
        private readonly IHttpRequestHandler _httpRequestHandler;
        private readonly IGraphQLRequestHandler _graphQLRequestHandler;

        public AlraLioHostApi(AlraLioHostApiOptions options)
        {
            if (!options.Endpoint.EndsWith("/graphql"))
            {
                if (!options.Endpoint.EndsWith("/"))
                    options.Endpoint += "/";
                options.Endpoint += "graphql";
            }

            _httpClient = new HttpClient();

            _httpRequestHandler = new HttpRequestHandler(_httpClient);

            _graphQLRequestHandler = new GraphQLRequestHandler(_httpRequestHandler);
            _graphQLRequestHandler.SetDefaultEndpoint(options.Endpoint);

            Agents = new AgentsApi(_graphQLRequestHandler);
            Mails = new MailsApi(_graphQLRequestHandler);
            Playback = new PlaybackApi(_graphQLRequestHandler);
        }

        public AlraLioHostApi(IOptions<AlraLioHostApiOptions> options) : this(options.Value)
        {

        }

        /// <summary>
        /// Fills a fresh options object through the callback, then runs the same endpoint
        /// normalization as the main constructor.
        /// </summary>
        public static AlraLioHostApi New(Action<AlraLioHostApiOptions> configurator)
        {
            var options = new AlraLioHostApiOptions();
            configurator(options);
            return new AlraLioHostApi(options);
        }

        public void SetAgentContext(AgentInstanceContext context)
        {
            // HttpHeaders.Add appends to an existing header instead of replacing it, so the old
            // token is removed first to keep a single value.
            if (_httpClient.DefaultRequestHeaders.Contains("X-TF-AgentToHostToken"))
                _httpClient.DefaultRequestHeaders.Remove("X-TF-AgentToHostToken");
            _httpClient.DefaultRequestHeaders.Add("X-TF-AgentToHostToken", context.AgentToHostToken);
        }

        public AlraLioHostApi(HttpClient httpClient, IHttpRequestHandler httpRequestHandler, IGraphQLRequestHandler graphQLRequestHandler)
        {
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
            _httpRequestHandler = httpRequestHandler ?? throw new ArgumentNullException(nameof(httpRequestHandler));
            _graphQLRequestHandler = graphQLRequestHandler ?? throw new ArgumentNullException(nameof(graphQLRequestHandler));
        }

        public IAgentsApi Agents { get; private set; }

        public IMailsApi Mails { get; private set; }

        public IPlaybackApi Playback { get; private set; }
    }
}
