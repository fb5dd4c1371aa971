/*
 * Fetches a read view. It validates the input, resolves the agent's online REST connection for
 * ServerName, and passes the whole input unchanged to IRmApi.GetReadViewAsync. The XML text in the
 * response is then converted into JSON through IRmXmlToJsonConverter. Agent failures become
 * InvalidOperationException through EnsureSuccess before the data is touched.
 */
using System;
using System.Threading.Tasks;
using AlraLio.AgentApi.Rm;
using AlraLio.Core.Api;
using AlraLio.Domain.Agents.Services;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.Rm.RMHost.Enums;
using AlraLio.Host.Services.RM.Services;

namespace AlraLio.Host.Services.RM.Services
{
    public class RmReadViewService : IRmReadViewService
    {
        private readonly IRmApi _rmApi;
        private readonly IAgentConnectionStatusResolver _agentConnectionResolver;
        private readonly IRmXmlToJsonConverter _rmConverterXmlToJson;

        public RmReadViewService(
            IRmApi rmApi,
            IAgentConnectionStatusResolver agentConnectionResolver,
            IRmXmlToJsonConverter rmConverterXmlToJson)
        {
            _rmApi = rmApi ?? throw new ArgumentNullException(nameof(rmApi));
            _agentConnectionResolver = agentConnectionResolver ?? throw new ArgumentNullException(nameof(agentConnectionResolver));
            _rmConverterXmlToJson = rmConverterXmlToJson ?? throw new ArgumentNullException(nameof(rmConverterXmlToJson));
        }

        public async Task<string> GetReadView(HostReadViewInput input)
        {
            ThrowIfInvalidInput(input);

            var restConnection = await _agentConnectionResolver.GetRestOnlineConnection(input.ServerName);

            var response = await _rmApi.GetReadViewAsync(restConnection, input);
            response.EnsureSuccess("Erro ao realizar operação.");

            // The converter receives Data's string form and parses it as XML, so Data must render
            // as a well-formed SOAP response.
            var responseData = response.Data.ToString();

            // The operation name selects the ReadViewResult element; an empty string comes back
            // when that element is absent.
            var responseDataContentJson = _rmConverterXmlToJson.Convert(responseData, RMOperations.ReadView);

            // Convert applies no record cap, so every row in the view reaches the caller; an
            // absent result element yields an empty string.
            return responseDataContentJson;
        }

        /// <summary>
        /// Applies the same credential and host checks as the process-request service, without job
        /// IDs and with a required DataServerName. The first failing check throws.
        /// </summary>
        private void ThrowIfInvalidInput(HostReadViewInput input)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input), "Os dados informados são inválidos.");

            if (string.IsNullOrWhiteSpace(input.ServerName))
                throw new ArgumentException("O nome do servidor é obrigatório.", nameof(input.ServerName));

            if (string.IsNullOrWhiteSpace(input.RmHostUrl))
                throw new ArgumentException("A URL do RM Host é obrigatória.", nameof(input.RmHostUrl));

            if (string.IsNullOrWhiteSpace(input.Username))
                throw new ArgumentException("O nome do usuário é obrigatório.", nameof(input.Username));

            if (string.IsNullOrWhiteSpace(input.Password))
                throw new ArgumentException("A senha é obrigatória.", nameof(input.Password));

            if (string.IsNullOrWhiteSpace(input.DataServerName))
                throw new ArgumentException("O nome do Data Server é obrigatório.", nameof(input.DataServerName));
        }
    }
}
