/*
 * Forwards an HTTP request to an agent and returns the agent's reply. The input is validated
 * first, then an online connection for the named server is looked up. The request goes through the
 * proxy API, and the response Data is parsed as JSON into HttpProxyResponseDto. An unsuccessful
 * agent response becomes an InvalidOperationException that carries the agent's message.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using AlraLio.AgentApi.Proxy;
using AlraLio.Domain.Agents.Services;
using AlraLio.Dtos.AgentProxy.Inputs;
using AlraLio.Dtos.AgentProxy.Outputs;

namespace AlraLio.Host.Services.AgentProxy.Services
{
    public class HttpProxyService : IHttpProxyService
    {
        private readonly IProxyApi _proxyApi;
        private readonly IAgentConnectionStatusResolver _agentConnectionStatusResolver;

        public HttpProxyService(IProxyApi proxyApi, IAgentConnectionStatusResolver agentConnectionStatusResolver)
        {
            _proxyApi = proxyApi ?? throw new ArgumentNullException(nameof(proxyApi));
            _agentConnectionStatusResolver = agentConnectionStatusResolver ?? throw new ArgumentNullException(nameof(agentConnectionStatusResolver));
        }

        public async Task<HttpProxyResponseDto> ExecuteAsync(HostHttpRequestInput input)
        {
            // Validation happens before the connection lookup, so a request with missing fields
            // never reaches the resolver or the agent.
            ThrowIfInvalidInput(input);

            var connection = await _agentConnectionStatusResolver.GetGraphQlOnlineConnection(input.ServerName);

            var response = await _proxyApi.HttpRequestAsync(connection, input);

            // Data is only read after IsSuccess is confirmed.
            if (!response.IsSuccess)
            {
                throw new InvalidOperationException("Não foi possível executar a requisição HTTP no Agent. " + response.Message);
            }

            // Data is turned into a string and parsed again, so its ToString output must be JSON
            // in the shape of HttpProxyResponseDto.
            return JsonConvert.DeserializeObject<HttpProxyResponseDto>(response.Data.ToString());
        }

        /// <summary>
        /// The checks run in order and the first missing value throws. The second argument names
        /// the offending input field. Whitespace-only values count as missing.
        /// </summary>
        private void ThrowIfInvalidInput(HostHttpRequestInput input)
        {
            if (string.IsNullOrWhiteSpace(input.ServerName))
            {
                throw new ArgumentException("O nome do servidor é obrigatório.", "serverName");
            }

            if (input.Request == null)
            {
                throw new ArgumentException("Os dados da requisição são obrigatórios.", "request");
            }

            if (string.IsNullOrWhiteSpace(input.Request.Url))
            {
                throw new ArgumentException("A URL da requisição é obrigatória.", "url");
            }

            if (string.IsNullOrWhiteSpace(input.Request.Method))
            {
                throw new ArgumentException("O método da requisição é obrigatório.", "method");
            }
        }
    }
}
