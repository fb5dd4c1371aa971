/*
 * Reads records from an RM DataServer through the agent. After validation, the table name is taken
 * from the supplied schema XML. The filters are then turned into a WHERE clause for that table.
 * The clause and the connection data go into a ReadView request, and the XML reply is converted to
 * a limited result. All local checks run before the network call, so a missing field or a schema
 * without a table name fails without contacting the agent.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.AgentApi.Rm;
using AlraLio.Core.Api;
using AlraLio.Domain.Agents.Services;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;
using AlraLio.Engine.Rm.RMHost.Enums;

namespace AlraLio.Host.Services.RM.Services
{
    public class RmDataServerRecordsService : IRmDataServerRecordsService
    {
        private readonly IRmApi _rmApi;
        private readonly IAgentConnectionStatusResolver _agentConnectionResolver;
        private readonly IRmXmlToJsonConverter _rmXmlToJsonConverter;
        private readonly IRmFilterQueryBuilder _filterQueryBuilder;
        /// <summary>
        /// Supplies the table name, which is passed to the filter builder and must be non-blank.
        /// </summary>
        private readonly IRmSchemaFieldExtractor _schemaFieldExtractor;

        public RmDataServerRecordsService(IRmApi rmApi, 
            IAgentConnectionStatusResolver agentConnectionResolver,
            IRmXmlToJsonConverter rmXmlToJsonConverter,
            IRmFilterQueryBuilder filterQueryBuilder,
            IRmSchemaFieldExtractor schemaFieldExtractor)
        {
            _rmApi = rmApi ?? throw new ArgumentNullException(nameof(rmApi));
            _agentConnectionResolver = agentConnectionResolver ?? throw new ArgumentNullException(nameof(agentConnectionResolver));
            _rmXmlToJsonConverter = rmXmlToJsonConverter ?? throw new ArgumentNullException(nameof(rmXmlToJsonConverter));
            _filterQueryBuilder = filterQueryBuilder ?? throw new ArgumentNullException(nameof(filterQueryBuilder));
            _schemaFieldExtractor = schemaFieldExtractor ?? throw new ArgumentNullException(nameof(schemaFieldExtractor));
        }

        public async Task<RmConversionResult> GetDataServerRecords(HostGetDataServerRecordsInput input)
        {
            ValidateInput(input);

            var tableName = _schemaFieldExtractor.ExtractTableName(input.SchemaXml);
            // A schema that yields no table name stops the read here, before any filter is built.
            if (string.IsNullOrWhiteSpace(tableName))
                throw new ArgumentException("Nome da tabela não encontrado.");

            var whereClause = string.Empty;
            // With null or empty Filters the clause is 1=1, which is true for every row, so the
            // view is read unfiltered. The empty-string start value is always replaced by one of
            // the two branches.
            if (input.Filters != null && input.Filters.Any())
                whereClause = _filterQueryBuilder.BuildWhereClause(input.Filters, tableName);
            else
                whereClause = "1=1";

            // The read request copies the connection and credential fields unchanged. Only Filter
            // is computed, and a null Context is sent as an empty string.
            var readViewInput = new HostReadViewInput
            {
                 RmHostUrl = input.RmHostUrl,
                 Username = input.Username,
                 Password = input.Password,
                 ServerName = input.ServerName,
                 DataServerName = input.DataServerName,
                 Filter = whereClause,
                 Context = input.Context ?? string.Empty,
            };

            var requestHandler = await _agentConnectionResolver.GetRestOnlineConnection(input.ServerName);

            var response = await _rmApi.GetReadViewAsync(requestHandler, readViewInput);

            RmResponseExtensions.EnsureSuccess(response, "Erro ao realizar operação."); 

            // The reply data is taken as XML text for the converter.
            var responseXml = response.Data.ToString();

            // Conversion uses the ReadView operation and the converter's record limit, so large
            // results may be cut.
            return _rmXmlToJsonConverter.ConvertWithLimit(responseXml, RMOperations.ReadView);
        }

        /// <summary>
        /// The input is checked for null first, because every later check reads its properties.
        /// Here RmHostUrl only has to be non-blank.
        /// </summary>
        private void ValidateInput(HostGetDataServerRecordsInput input)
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
                throw new ArgumentException("O nome do DataServer é obrigatório.", nameof(input.DataServerName));

            if (string.IsNullOrWhiteSpace(input.SchemaXml))
                throw new ArgumentException("O schema XML é obrigatório.", nameof(input.SchemaXml));
        }
    }
}
