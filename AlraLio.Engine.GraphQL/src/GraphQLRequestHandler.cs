/*
 * Sends GraphQL queries as JSON POST bodies through an injected HTTP handler and wraps a
 * successful reply body in a GraphQLResponse. An endpoint set on the request wins over the default
 * stored by SetDefaultEndpoint, so a request without its own endpoint needs that default to be set
 * first. A non-success status throws with the body in the message.
 */
using Newtonsoft.Json;
using System;
using System.Threading;
using System.Threading.Tasks;
using AlraLio.Engine.Http;

namespace AlraLio.Engine.GraphQL
{
    public class GraphQLRequestHandler : IGraphQLRequestHandler
    {
        private string _endpoint;
        private readonly IHttpRequestHandler _handler;

        public GraphQLRequestHandler(IHttpRequestHandler handler)
        {
            _handler = handler ?? throw new ArgumentNullException(nameof(handler));
        }

        public async Task<IGraphQLResponseResource> RequestAsync(IGraphQLRequestInput request, CancellationToken? cancellationToken = null)
        {
            // Only a null Endpoint falls back to the default; an empty string stays as it is and
            // fails the check below.
            var endpoint = request.Endpoint ?? _endpoint;
            if (string.IsNullOrEmpty(endpoint))
            {
                throw new InvalidOperationException("Endpoint invalido");
            }

            var httpRequestInput = new HttpRequestInput
            {
                Url = endpoint,
                Method = HttpMethod.Post,
                Timeout = request.RequestTimeout,
                Body = new HttpRequestInputBody
                {
                    MediaType = "application/json",
                    Content = JsonConvert.SerializeObject(new
                    {
                        query = request.Query,
                        variables = request.Variables
                    }, _jsonSerializationSettings)
                },
                Headers = request.Headers
            };

            var response = await _handler.ExecuteAsync(httpRequestInput, cancellationToken);

            if (!response.IsSuccessStatusCode)
            {
                // The raw body goes into the message, so callers see the server's error text
                // instead of a parsed response.
                throw new Exception("Resposta com erro: " + response.Body);
            }

            return new GraphQLResponse(response.Body);
        }

        public void SetDefaultEndpoint(string endpoint)
        {
            _endpoint = endpoint;
        }

        /// <summary>
        /// Static, so every handler instance shares one settings object.
        /// </summary>
        private static JsonSerializerSettings _jsonSerializationSettings = new JsonSerializerSettings()
        {
            DateFormatHandling = DateFormatHandling.IsoDateFormat
        };
    }
}
