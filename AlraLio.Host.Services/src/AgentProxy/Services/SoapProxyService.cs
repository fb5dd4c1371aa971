/*
 * Forwards SOAP calls to an agent, either one at a time or as a batch. Both paths validate the
 * input, then resolve a single online connection for the server name. Each agent response goes
 * through ReadResponse, which turns a failure into an exception and parses Data as JSON into
 * SoapProxyResponseDto. The batch path sends all of its requests over that one connection and
 * collects their parsed results.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using AlraLio.Core.Api;
using AlraLio.AgentApi.Proxy;
using AlraLio.Domain.Agents.Services;
using AlraLio.Dtos.AgentProxy.Inputs;
using AlraLio.Dtos.AgentProxy.Outputs;

namespace AlraLio.Host.Services.AgentProxy.Services
{
    public class SoapProxyService : ISoapProxyService
    {
        private readonly IProxyApi _proxyApi;
        private readonly IAgentConnectionStatusResolver _agentConnectionStatusResolver;

        public SoapProxyService(IProxyApi proxyApi, IAgentConnectionStatusResolver agentConnectionStatusResolver)
        {
            _proxyApi = proxyApi ?? throw new ArgumentNullException(nameof(proxyApi));
            _agentConnectionStatusResolver = agentConnectionStatusResolver ?? throw new ArgumentNullException(nameof(agentConnectionStatusResolver));
        }

        public async Task<SoapProxyResponseDto> ExecuteAsync(HostSoapRequestInput input)
        {
            ThrowIfInvalidSingleInput(input);

            var connection = await _agentConnectionStatusResolver.GetGraphQlOnlineConnection(input.ServerName);

            // Awaits the agent call, then hands the response to ReadResponse for the success check
            // and JSON parsing.
            return ReadResponse(await _proxyApi.SoapRequestAsync(connection, input));
        }

        /// <summary>
        /// Both the single-call and batch paths check IsSuccess before reading Data.
        /// </summary>
        private static SoapProxyResponseDto ReadResponse(DefaultResponse response)
        {
            if (!response.IsSuccess)
            {
                throw new InvalidOperationException("Não foi possível executar a requisição SOAP no Agent. " + response.Message);
            }

            return JsonConvert.DeserializeObject<SoapProxyResponseDto>(response.Data.ToString());
        }

        public async Task<SoapBatchProxyResponseDto> ExecuteBatchAsync(HostSoapBatchRequestInput input)
        {
            ThrowIfInvalidBatchInput(input);

            var connection = await _agentConnectionStatusResolver.GetGraphQlOnlineConnection(input.ServerName);

            // Each batch item is copied into a HostSoapRequestInput that uses the batch's
            // ServerName. ToList starts every request before any of them is awaited, so the calls
            // run concurrently on the shared connection.
            var tasks = input.Requests
                .Select(req =>
                {
                    var singleInput = new HostSoapRequestInput
                    {
                        ServerName = input.ServerName,
                        Endpoint = req.Endpoint,
                        Username = req.Username,
                        Password = req.Password,
                        Message = req.Message
                    };
                    return _proxyApi.SoapRequestAsync(connection, singleInput);
                })
                .ToList();

            // WhenAll returns the responses in the same order as input.Requests. If any call
            // faults, the await throws, and no results are returned.
            var responses = await Task.WhenAll(tasks);

            var results = new System.Collections.Generic.List<SoapProxyResponseDto>();
            // Responses are read in request order, and the first unsuccessful one throws. For
            // example, with three requests where the second fails, the exception carries the
            // second response's message and the first result is discarded.
            foreach (var response in responses)
            {
                results.Add(ReadResponse(response));
            }

            return new SoapBatchProxyResponseDto
            {
                Results = results
            };
        }

        /// <summary>
        /// Only ServerName and Endpoint are required here. Batch items are built directly, so this
        /// method is not applied to them.
        /// </summary>
        private void ThrowIfInvalidSingleInput(HostSoapRequestInput input)
        {
            if (string.IsNullOrWhiteSpace(input.ServerName))
            {
                throw new ArgumentException("O nome do servidor é obrigatório.", "serverName");
            }

            if (string.IsNullOrWhiteSpace(input.Endpoint))
            {
                throw new ArgumentException("O endpoint SOAP é obrigatório.", "endpoint");
            }
        }

        private void ThrowIfInvalidBatchInput(HostSoapBatchRequestInput input)
        {
            if (string.IsNullOrWhiteSpace(input.ServerName))
            {
                throw new ArgumentException("O nome do servidor é obrigatório.", "serverName");
            }

            // A null or empty request list is rejected, so the batch always sends at least one
            // call.
            if (input.Requests == null || !input.Requests.Any())
            {
                throw new ArgumentException("A lista de requisições não pode ser vazia.", "requests");
            }
        }
    }
}
