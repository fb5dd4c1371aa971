/*
 * Asks a connected agent to compile C# source and returns its result. The input is validated
 * first, then an online GraphQL connection for the named server is resolved and the proxy API
 * sends the request over it. A failed response becomes an exception, while a successful one is
 * parsed from JSON into the response DTO.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Tasks;
using AlraLio.Dtos.AgentProxy.Inputs;
using AlraLio.Dtos.AgentProxy.Outputs;
using AlraLio.AgentApi.Proxy;
using AlraLio.Domain.Agents.Services;
using AlraLio.Engine.GraphQL;

namespace AlraLio.Host.Services.AgentProxy.Services
{
    public class CSharpCompileService : ICSharpCompileService
    {
        private readonly IProxyApi _proxyApi;
        private readonly IAgentConnectionStatusResolver _agentConnectionStatusResolver;

        public CSharpCompileService(IProxyApi proxyApi, IAgentConnectionStatusResolver agentConnectionStatusResolver)
        {
            _proxyApi = proxyApi ?? throw new ArgumentNullException(nameof(proxyApi));
            _agentConnectionStatusResolver = agentConnectionStatusResolver ?? throw new ArgumentNullException(nameof(agentConnectionStatusResolver));
        }

        public async Task<CSharpCompileResponseDto> TryCompileAsync(HostCSharpCompileInput input)
        {
            // Validation runs before the connection lookup, so blank input never reaches the
            // agent.
            ThrowIfInvalidInput(input);

            var requestHandler = await _agentConnectionStatusResolver.GetGraphQlOnlineConnection(input.ServerName);

            var response = await _proxyApi.TryCompileAsync(requestHandler, input);

            if (!response.IsSuccess)
            {
                // The agent's own message is appended to the fixed text, so the caller sees why
                // compilation failed.
                throw new InvalidOperationException("Não foi possível compilar o código C# no Agent. " + response.Message);
            }

            // The payload is turned into its string form and read as JSON.
            return JsonConvert.DeserializeObject<CSharpCompileResponseDto>(response.Data.ToString());
        }

        private void ThrowIfInvalidInput(HostCSharpCompileInput input)
        {
            if (string.IsNullOrWhiteSpace(input.ServerName))
            {
                throw new ArgumentException("O nome do servidor é obrigatório.", "serverName");
            }

            if (string.IsNullOrWhiteSpace(input.Source))
            {
                throw new ArgumentException("O código fonte é obrigatório.", "source");
            }
        }
    }
}
