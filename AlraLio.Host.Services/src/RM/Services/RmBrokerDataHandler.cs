/*
 * Loads broker data for an RM host through the agent. The input, including its paging values, is
 * validated first. Then an online REST connection is found by server name and the RM API returns
 * the data. After a success check, the response is parsed as JSON into RmBrokerData. The error
 * text given to that check points the user at the host URL and credentials.
 */
using System;
using System.Threading.Tasks;
using AlraLio.AgentApi.Rm;
using AlraLio.Core.Api;
using AlraLio.Domain.Agents.Services;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Host.Services.RM.Services
{
    public class RmBrokerDataHandler : IRmBrokerDataHandler
    {
        private readonly IRmApi _rmApi;
        private readonly IAgentConnectionStatusResolver _agentConnectionStatusResolver;

        public RmBrokerDataHandler(IAgentConnectionStatusResolver agentConnectionStatusResolver, IRmApi rmApi)
        {
            _rmApi = rmApi ?? throw new ArgumentNullException(nameof(rmApi));
            _agentConnectionStatusResolver = agentConnectionStatusResolver ?? throw new ArgumentNullException(nameof(agentConnectionStatusResolver));
        }

        public async Task<RmBrokerData> GetBrokerDataAsync(HostGetBrokerDataInput input)
        {
            ThrowIfInvalidInput(input);

            var requestHandler = await _agentConnectionStatusResolver.GetRestOnlineConnection(input.ServerName);

            var response = await _rmApi.GetBrokerDataAsync(requestHandler, input);

            RmResponseExtensions.EnsureSuccess(response, "Não foi possível carregar os dados do broker RM. Verifique a URL do RM Host e credenciais.");

            // Parsing works on the text form of Data, so that text must be JSON shaped like
            // RmBrokerData.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<RmBrokerData>(response.Data.ToString());
        }

        /// <summary>
        /// The checks run top to bottom and stop at the first failure, so only one problem is
        /// reported per call even when several fields are wrong.
        /// </summary>
        private void ThrowIfInvalidInput(HostGetBrokerDataInput input)
        {
            if (string.IsNullOrWhiteSpace(input.ServerName))
                throw new ArgumentException("O nome do servidor é obrigatório.", nameof(input.ServerName));

            if (!AlraLio.Abstractions.IO.WebPath.IsValid(input.RmHostUrl))
                throw new ArgumentException("A URL do RM Host é obrigatória.", nameof(input.RmHostUrl));

            if (string.IsNullOrWhiteSpace(input.ServiceDescriptor))
                throw new ArgumentException("O service descriptor é obrigatório.", nameof(input.ServiceDescriptor));

            if (string.IsNullOrWhiteSpace(input.Username))
                throw new ArgumentException("O username é obrigatório.", nameof(input.Username));

            if (string.IsNullOrWhiteSpace(input.Password))
                throw new ArgumentException("O password é obrigatório.", nameof(input.Password));

            // For example, PageIndex 0 passes and -1 throws. PageSize must be at least 1, so 0
            // throws and 1 passes.
            if (input.PageIndex < 0)
                throw new ArgumentOutOfRangeException(nameof(input.PageIndex), "O índice da página não pode ser negativo.");

            if (input.PageSize <= 0)
                throw new ArgumentOutOfRangeException(nameof(input.PageSize), "O tamanho da página deve ser maior que zero.");
        }
    }
}
