/*
 * Validates a process-request query and resolves the agent's online REST connection for the named
 * server. It forwards the job identifiers and credentials to IRmApi, then deserializes the
 * returned data into RmProcessRequestXmlResultDto. Validation runs first, so bad input never
 * triggers a connection lookup. A failed agent response becomes an InvalidOperationException
 * through EnsureSuccess before its Data is read.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using AlraLio.AgentApi.Rm;
using AlraLio.Domain.Agents.Services;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;
using AlraLio.Host.Services.RM.Services;

namespace AlraLio.Host.Services.RM.Services
{
    public class RmProcessRequestService : IRmProcessRequestService
    {
        private readonly IRmApi _rmApi;
        private readonly IAgentConnectionStatusResolver _agentConnectionResolver;

        public RmProcessRequestService(
            IRmApi rmApi,
            IAgentConnectionStatusResolver agentConnectionResolver)
        {
            _rmApi = rmApi ?? throw new ArgumentNullException(nameof(rmApi));
            _agentConnectionResolver = agentConnectionResolver ?? throw new ArgumentNullException(nameof(agentConnectionResolver));
        }

        public async Task<RmProcessRequestXmlResultDto> GetProcessRequestAsync(HostProcessRequestInput input)
        {
            ThrowIfInvalidInput(input);

            var restConnection = await _agentConnectionResolver.GetRestOnlineConnection(input.ServerName);

            // Only these five values are sent to the agent; ServerName serves solely to choose the
            // connection and is not copied.
            var agentRequest = new AgentProcessRequestInput
            {
                RmHostUrl = input.RmHostUrl,
                Username = input.Username,
                Password = input.Password,
                JobId = input.JobId,
                JobExecutionId = input.JobExecutionId
            };

            var agentResponse = await _rmApi.GetProcessRequestAsync(restConnection, agentRequest);
            agentResponse.EnsureSuccess("Erro ao realizar operação.");

            // Data is turned into text with ToString and parsed as JSON, so it must render as JSON
            // matching the DTO; a parse error propagates as a Json.NET exception and is not
            // wrapped here.
            var result = JsonConvert.DeserializeObject<RmProcessRequestXmlResultDto>(agentResponse.Data.ToString());

            return result;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure throws, so the caller learns of one
        /// problem at a time. Job IDs must be strictly positive, so 0 or a negative number is
        /// rejected. Whitespace-only strings count as missing.
        /// </summary>
        private void ThrowIfInvalidInput(HostProcessRequestInput input)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input), "Os dados informados são inválidos.");

            if (input.JobExecutionId <= 0)
                throw new ArgumentException("O ID da execução do job é obrigatório.", nameof(input.JobExecutionId));

            if (input.JobId <= 0)
                throw new ArgumentException("O ID do job é obrigatório.", nameof(input.JobId));

            if (string.IsNullOrWhiteSpace(input.ServerName))
                throw new ArgumentException("O nome do servidor é obrigatório.", nameof(input.ServerName));

            if (string.IsNullOrWhiteSpace(input.RmHostUrl))
                throw new ArgumentException("A URL do RM Host é obrigatória.", nameof(input.RmHostUrl));

            if (string.IsNullOrWhiteSpace(input.Username))
                throw new ArgumentException("O nome do usuário é obrigatório.", nameof(input.Username));

            if (string.IsNullOrWhiteSpace(input.Password))
                throw new ArgumentException("A senha é obrigatória.", nameof(input.Password));
        }
    }
}
