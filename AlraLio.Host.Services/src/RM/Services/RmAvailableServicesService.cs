/*
 * Fetches the list of services that an RM host offers. The input is validated first. Then an
 * online REST connection to the agent is looked up by server name, and the RM API is called
 * through it. After the success check, the response data is read as JSON into service DTOs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.AgentApi.Rm;
using AlraLio.Domain.Agents.Services;
using AlraLio.Dtos.RM.Inputs;

namespace AlraLio.Host.Services.RM.Services
{
    public class RmAvailableServicesService : IRmAvailableServicesService
    {
        private readonly IRmApi _rmApi;
        private readonly IAgentConnectionStatusResolver _agentConnectionStatusResolver;

        public RmAvailableServicesService(IAgentConnectionStatusResolver agentConnectionStatusResolver,
            IRmApi rmApi)
        {
            _rmApi = rmApi ?? throw new ArgumentNullException(nameof(rmApi));
            _agentConnectionStatusResolver = agentConnectionStatusResolver ?? throw new ArgumentNullException(nameof(agentConnectionStatusResolver));
        }

        public async Task<IEnumerable<AlraLio.Engine.Rm.RMHost.DataServers.Dtos.RmAvailableServiceDto>> GetAvailableServicesAsync(HostGetRmAvailableServicesInput input)
        {
            ValidateInput(input);

            // ServerName was checked as non-blank above, so this lookup always has a key.
            var requestHandler = await _agentConnectionStatusResolver.GetRestOnlineConnection(input.ServerName);

            var response = await _rmApi.GetAvailableServicesAsync(requestHandler, input);

            RmResponseExtensions.EnsureSuccess(response, "Erro ao obter serviços disponíveis do RM.");

            // Data is turned into text and parsed with Newtonsoft. A JSON null body yields null
            // rather than an empty list.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<IEnumerable<AlraLio.Engine.Rm.RMHost.DataServers.Dtos.RmAvailableServiceDto>>(response.Data.ToString());
        }

        /// <summary>
        /// The checks run in order and the first failure throws. The URL must pass WebPath.IsValid,
        /// while the other fields only need non-blank text.
        /// </summary>
        private void ValidateInput(HostGetRmAvailableServicesInput input)
        {
            if (!AlraLio.Abstractions.IO.WebPath.IsValid(input.RmHostUrl))
                throw new ArgumentException("RmHostUrl é obrigatório", nameof(input.RmHostUrl));

            if (string.IsNullOrWhiteSpace(input.Username))
                throw new ArgumentException("Username é obrigatório", nameof(input.Username));

            if (string.IsNullOrWhiteSpace(input.Password))
                throw new ArgumentException("Password é obrigatório", nameof(input.Password));

            if (string.IsNullOrWhiteSpace(input.ServerName))
                throw new ArgumentException("ServerName é obrigatório", nameof(input.ServerName));
        }
    }
}
