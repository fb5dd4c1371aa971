/*
 * Checks that an RM Host can be reached with the given credentials by asking the server's online
 * agent to run a connection test. Test validates the input, resolves the REST agent connection,
 * and calls the RM API test, which throws through EnsureSuccess when it fails. Success returns
 * nothing.
 */
using System;
using System.Threading.Tasks;
using AlraLio.AgentApi.Rm;
using AlraLio.Abstractions.IO;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Domain.Agents.Services;

namespace AlraLio.Host.Services.RM.Services
{
    public class RmHostConnectionTester : IRmHostConnectionTester
    {
        private readonly IRmApi _rmApi;
        private readonly IAgentConnectionStatusResolver _agentConnectionResolver;

        public RmHostConnectionTester(IRmApi rmApi, IAgentConnectionStatusResolver agentConnectionResolver)
        {
            _rmApi = rmApi ?? throw new ArgumentNullException(nameof(rmApi));
            _agentConnectionResolver = agentConnectionResolver ?? 
                throw new ArgumentNullException(nameof(agentConnectionResolver));
        }

        public async Task Test(HostTestRmHostConnectionInput input)
        {
            ThrowIfInvalidInput(input);

            var agent = await _agentConnectionResolver.GetRestOnlineConnection(input.ServerName);

            // The outcome is reported only by exception, and no data from the response is used.
            var response = await _rmApi.TestRmHostConectionAsync(agent, input);
            response.EnsureSuccess("Erro ao realizar operação.");
        }

        private void ThrowIfInvalidInput(HostTestRmHostConnectionInput input)
        {
            if (string.IsNullOrWhiteSpace(input.ServerName))
                throw new ArgumentException("O nome do servidor é obrigatório.", nameof(input.ServerName));

            // Besides being non-blank, the host URL must also pass WebPath.IsValid.
            if (string.IsNullOrWhiteSpace(input.RmHostUrl) || WebPath.IsValid(input.RmHostUrl) == false)
                throw new ArgumentException("A URL do RM Host deve ser válida.", nameof(input.RmHostUrl));

            if (string.IsNullOrWhiteSpace(input.Username))
                throw new ArgumentException("O nome do usuário é obrigatório.", nameof(input.Username));

            if (string.IsNullOrWhiteSpace(input.Password))
                throw new ArgumentException("A senha é obrigatória.", nameof(input.Password));
        }
    }
}
