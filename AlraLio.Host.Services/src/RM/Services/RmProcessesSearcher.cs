/*
 * Lists RM process job executions through an online agent and reformats their start times.
 * SearchAsync validates the input, resolves the agent, and asks the RM API for processes with
 * MAX_JOBS_PAGE_SIZE as the page size. It then deserialises the JSON data into job DTOs and
 * rewrites each StartedDate in place before returning that same list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.AgentApi.Rm;
using AlraLio.Engine.Rm.RMHost.Processes.Dtos;
using AlraLio.Abstractions.IO;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Domain.Agents.Services;
using Newtonsoft.Json;

namespace AlraLio.Host.Services.RM.Services
{
    public class RmProcessesSearcher : IRmProcessesSearcher
    {
        /// <summary>
        /// A fixed page size sent with every search; it is not taken from the input.
        /// </summary>
        public const int MAX_JOBS_PAGE_SIZE = 50;
        /// <summary>
        /// Day/month/year with 24-hour time, written into each StartedDate after parsing.
        /// </summary>
        public const string DATE_TIME_FORMAT = "dd/MM/yyyy HH:mm:ss";

        private readonly IRmApi _rmApi;
        private readonly IAgentConnectionStatusResolver _agentConnectionResolver;

        public RmProcessesSearcher(IRmApi rmApi, IAgentConnectionStatusResolver agentConnectionResolver)
        {
            _rmApi = rmApi ?? throw new ArgumentNullException(nameof(rmApi));
            _agentConnectionResolver = agentConnectionResolver ?? throw new ArgumentNullException(nameof(agentConnectionResolver));
        }

        public async Task<IEnumerable<RmJobExecutionDto>> SearchAsync(HostSearchProcessesInput input)
        {
            ThrowIfInvalidInput(input);

            var agent = await _agentConnectionResolver.GetRestOnlineConnection(input.ServerName);
            var response = await _rmApi.SearchProcessesAsync(agent, input, MAX_JOBS_PAGE_SIZE);
            response.EnsureSuccess("Erro ao realizar operação.");

            // Json.NET builds a list for the enumerable, so the StartedDate changes made next are
            // kept in what is returned.
            var processList = JsonConvert.DeserializeObject<IEnumerable<RmJobExecutionDto>>(response.Data.ToString());
            FormatProcessListDateTime(processList);

            return processList;
        }

        private void ThrowIfInvalidInput(HostSearchProcessesInput input)
        {
            if (input == null)
                throw new ArgumentNullException(nameof(input), "Os dados informados são inválidos.");

            if (string.IsNullOrWhiteSpace(input.ServerName))
                throw new ArgumentException("O nome do servidor é obrigatório.", nameof(input.ServerName));

            if (string.IsNullOrWhiteSpace(input.RmHostUrl) || WebPath.IsValid(input.RmHostUrl) == false)
                throw new ArgumentException("A URL do RM Host é obrigatória.", nameof(input.RmHostUrl));

            if (string.IsNullOrWhiteSpace(input.Username))
                throw new ArgumentException("O nome do usuário é obrigatório.", nameof(input.Username));

            if (string.IsNullOrWhiteSpace(input.Password))
                throw new ArgumentException("A senha é obrigatória.", nameof(input.Password));
        }

        private void FormatProcessListDateTime(IEnumerable<RmJobExecutionDto> processList)
        {
            foreach (var process in processList)
            {
                // Parsing and formatting both use the current culture, so the '/' and ':'
                // separators follow it. A StartedDate that does not parse throws FormatException
                // and fails the whole search.
                process.StartedDate = DateTime.Parse(process.StartedDate).ToString(DATE_TIME_FORMAT);
            }
        }
    }
}
