/*
 * Builds a SOAP save request for a DataServer record and fills it with that record's current data,
 * read through an online agent. The steps are: validate the input, extract the key string from the
 * selected record, resolve the agent for the server name, and read the record by key through the
 * RM API. The record data is then extracted from the returned XML, a SaveRecord request is
 * registered on the builder, and the result is built with placeholders. The read goes over the
 * network, but the save request is only built and returned, not sent. SaveRecord must be called
 * before BuildWithPlaceholders on the same builder instance.
 */
using System;
using System.Threading.Tasks;
using AlraLio.AgentApi.Rm;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;
using AlraLio.Domain.Agents.Services;
using AlraLio.Engine.Rm.RMHost.Builders;
using AlraLio.Engine.Rm.RMHost.DataServers.Inputs;
using AlraLio.Engine.Rm.RMHost.DataServers.Services;
using AlraLio.Engine.Rm.RMHost.Outputs;

namespace AlraLio.Host.Services.RM.Services
{
    public class RmGetSaveRecordXmlResultService : IRmGetSaveRecordXmlResultService
    {
        private readonly IRmApi _rmApi;
        private readonly IAgentConnectionStatusResolver _agentConnectionResolver;
        private readonly IRMReadRecordXmlExtractor _readRecordXmlExtractor;
        private readonly IRMDataServerRequestBuilder _dataServerRequestBuilder;
        private readonly IRmPrimaryKeyExtractor _primaryKeyExtractor;

        public RmGetSaveRecordXmlResultService(IRmApi rmApi, IAgentConnectionStatusResolver agentConnectionResolver, IRMReadRecordXmlExtractor readRecordXmlExtractor,
            IRMDataServerRequestBuilder dataServerRequestBuilder, IRmPrimaryKeyExtractor primaryKeyExtractor)
        {
            _rmApi = rmApi ?? throw new ArgumentNullException(nameof(rmApi));
            _agentConnectionResolver = agentConnectionResolver ??
                throw new ArgumentNullException(nameof(agentConnectionResolver));
            _readRecordXmlExtractor = readRecordXmlExtractor ??
                throw new ArgumentNullException(nameof(readRecordXmlExtractor));
            _dataServerRequestBuilder = dataServerRequestBuilder ??
                throw new ArgumentNullException(nameof(dataServerRequestBuilder));
            _primaryKeyExtractor = primaryKeyExtractor ??
                throw new ArgumentNullException(nameof(primaryKeyExtractor));
        }

        public async Task<RmSaveRecordXmlResultDto> GetSaveRecordXmlResultAsync(HostGetSaveRecordXmlResultInput input)
        {
            ThrowIfInvalidInput(input);
            // Key extraction runs before the agent lookup, so a bad record or an unknown key name
            // fails without any network call.
            string primaryKeysString = _primaryKeyExtractor.ExtractPrimaryKeyValues(input.PrimaryKeyNames, input.SelectedRecord);

            var agent = await _agentConnectionResolver.GetRestOnlineConnection(input.ServerName);
            // The read uses the caller's credentials and the ';'-joined key string. The save
            // request built below carries no credentials.
            var readRecordInput = new AgentReadRecordInput
            {
                RmHostUrl = input.RmHostUrl,
                Username = input.Username,
                Password = input.Password,
                DataServerName = input.DataServerName,
                PrimaryKeys = primaryKeysString,
                Context = input.Context
            };
            var response = await _rmApi.GetReadRecordAsync(agent, readRecordInput);
            // Stops here when the read fails, with a message pointing at host availability,
            // credentials or network access.
            response.EnsureSuccess("Não foi possível ler o registro do DataServer. Verifique se o RM Host está disponível, se as credenciais são válidas e se há liberação de rede.");

            var recordXml = response.Data.ToString();
            // The read-record extractor reduces the returned record XML to the data the save
            // request needs.
            var recordData = _readRecordXmlExtractor.ExtractRecordData(recordXml);

            var saveInput = new RmDataServerSaveRecordRequestInput
            {
                RMHostUrl       = input.RmHostUrl,
                DataServerName  = input.DataServerName,
                Context         = input.Context,
                RecordData      = recordData
            };

            _dataServerRequestBuilder.SaveRecord(saveInput);

            // The builder's output is returned typed directly as the result DTO, rather than
            // copied field by field as in the delete service.
            return _dataServerRequestBuilder.BuildWithPlaceholders<RmSaveRecordXmlResultDto>();
        }

        /// <summary>
        /// Checks run in order, so the first missing field is the one reported. Credentials are
        /// required because the record read uses them.
        /// </summary>
        private void ThrowIfInvalidInput(HostGetSaveRecordXmlResultInput input)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input), "Os dados informados são inválidos.");
            }

            if (string.IsNullOrWhiteSpace(input.RmHostUrl))
            {
                throw new ArgumentException("A URL do RM Host é obrigatória.", nameof(input.RmHostUrl));
            }

            if (string.IsNullOrWhiteSpace(input.Username))
            {
                throw new ArgumentException("O nome do usuário é obrigatório.", nameof(input.Username));
            }

            if (string.IsNullOrWhiteSpace(input.Password))
            {
                throw new ArgumentException("A senha do usuário é obrigatória.", nameof(input.Password));
            }

            if (string.IsNullOrWhiteSpace(input.ServerName))
            {
                throw new ArgumentException("O nome do servidor é obrigatório.", nameof(input.ServerName));
            }

            if (string.IsNullOrWhiteSpace(input.DataServerName))
            {
                throw new ArgumentException("O nome do DataServer é obrigatório.", nameof(input.DataServerName));
            }
        }
    }
}
