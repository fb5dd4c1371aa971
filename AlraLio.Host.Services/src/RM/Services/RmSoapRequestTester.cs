/*
 * Runs a SOAP test request through an agent and returns its result. It validates the request and
 * resolves the agent's online GraphQL connection for ServerName, rather than the REST connection
 * used by the read-view and process-request services. It then sends the DTO unchanged through
 * IRmApi.TestSoapRequestAsync. Failures reported by the agent become InvalidOperationException
 * through EnsureSuccess.
 */
using System;
using System.Threading.Tasks;
using AlraLio.AgentApi.Rm;
using AlraLio.Domain.Agents.Services;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Host.Services.RM.Services
{
    public class RmSoapRequestTester : IRmSoapRequestTester
    {
        private readonly IRmApi _rmApi;
        private readonly IAgentConnectionStatusResolver _agentConnectionStatusResolver;

        public RmSoapRequestTester(
            IRmApi rmApi,
            IAgentConnectionStatusResolver agentConnectionStatusResolver)
        {
            _rmApi = rmApi ?? throw new ArgumentNullException(nameof(rmApi));
            _agentConnectionStatusResolver = agentConnectionStatusResolver ?? throw new ArgumentNullException(nameof(agentConnectionStatusResolver));
        }

        public async Task<SoapRequestTestResult> TestSoapRequestAsync(TestSoapRequestDto input)
        {
            ThrowIfInvalidInput(input);

            var graphQlConnection = await _agentConnectionStatusResolver.GetGraphQlOnlineConnection(input.ServerName);
            var response = await _rmApi.TestSoapRequestAsync(graphQlConnection, input);
            response.EnsureSuccess("Erro ao executar requisição SOAP.");

            // Data must already be a SoapRequestTestResult instance; no deserialization is
            // attempted, so any other type, or null, ends in the exception below.
            if (response.Data is SoapRequestTestResult result)
                return result;

            throw new InvalidOperationException("Resposta inválida do Agent ao executar requisição SOAP");
        }

        /// <summary>
        /// Username and Password are not checked, so credentials are optional here. Message is
        /// null-checked before Envelope is read, which is why that order matters.
        /// </summary>
        private void ThrowIfInvalidInput(TestSoapRequestDto input)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input));

            if (string.IsNullOrWhiteSpace(input.ServerName))
                throw new ArgumentException("O nome do servidor é obrigatório.", nameof(input.ServerName));

            if (string.IsNullOrWhiteSpace(input.Endpoint))
                throw new ArgumentException("O endpoint é obrigatório.", nameof(input.Endpoint));

            if (input.Message == null)
                throw new ArgumentNullException(nameof(input.Message), "A mensagem SOAP é obrigatória.");

            if (string.IsNullOrWhiteSpace(input.Message.Envelope))
                throw new ArgumentException("O envelope SOAP é obrigatório.", nameof(input.Message.Envelope));
        }
    }
}
