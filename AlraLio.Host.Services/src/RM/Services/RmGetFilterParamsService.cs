/*
 * Fetches a DataServer's schema through an online agent and turns it into the fields a caller can
 * filter on. GetFilterParams validates the input, resolves the REST agent connection for the
 * server name, and calls the RM API's schema request, which throws through EnsureSuccess if the
 * call failed. The response data is read as a SOAP envelope, and the text of the schema result
 * element is taken out. That raw schema goes to the schema field extractor, whose output is
 * returned unchanged.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using AlraLio.AgentApi.Rm;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;
using AlraLio.Domain.Agents.Services;

namespace AlraLio.Host.Services.RM.Services
{
    public class RmGetFilterParamsService : IRmGetFilterParamsService
    {
        private readonly IRmApi _rmApi;
        private readonly IAgentConnectionStatusResolver _agentConnectionResolver;
        private readonly IRmSchemaFieldExtractor _schemaFieldExtractor;

        public RmGetFilterParamsService(IRmApi rmApi, IAgentConnectionStatusResolver agentConnectionResolver, IRmSchemaFieldExtractor schemaFieldExtractor)
        {
            _rmApi = rmApi ?? throw new ArgumentNullException(nameof(rmApi));
            _agentConnectionResolver = agentConnectionResolver ??
                throw new ArgumentNullException(nameof(agentConnectionResolver));
            _schemaFieldExtractor = schemaFieldExtractor ??
                throw new ArgumentNullException(nameof(schemaFieldExtractor));
        }

        public async Task<RmSchemaOutput> GetFilterParams(HostGetFilterParamsInput input)
        {
            ThrowIfInvalidInput(input);

            var agent = await _agentConnectionResolver.GetRestOnlineConnection(input.ServerName);
            var response = await _rmApi.GetSchemaAsync(agent, input);
            // Throws with this message on a failed call, before the response data is read at all.
            response.EnsureSuccess("Erro ao realizar operação.");

            // Data is converted with ToString, so it must hold the full SOAP response text for the
            // parse below to work.
            var rawSchema = ExtractSchemaFromResponse(response.Data.ToString());
            var schemaOutput = _schemaFieldExtractor.ExtractFields(rawSchema);

            return schemaOutput;
        }

        private string ExtractSchemaFromResponse(string soapResponse)
        {
            try
            {
                var document = XDocument.Parse(soapResponse);
                var enveloperNamespace = XNamespace.Get("http://schemas.xmlsoap.org/soap/envelope/");
                var valrelinNamespace = XNamespace.Get("http://www.valrelin.com/");

                // Elements are matched by namespace plus local name: the SOAP Body, then
                // GetSchemaResponse and GetSchemaResult in the service namespace. The first
                // GetSchemaResult found wins.
                var getSchemaResult = document.Descendants(enveloperNamespace + "Body")
                    .Descendants(valrelinNamespace + "GetSchemaResponse")
                    .Descendants(valrelinNamespace + "GetSchemaResult")
                    .FirstOrDefault();

                if (getSchemaResult == null)
                {
                    throw new InvalidOperationException("Resposta SOAP não contém o elemento GetSchemaResult.");
                }

                // Value is the element's text content, already unescaped by the XML parser, and it
                // is the schema handed on for field extraction.
                return getSchemaResult.Value;
            }
            catch (Exception ex)
            {
                // Every failure, including malformed XML and the missing-element error above, is
                // rethrown as one InvalidOperationException with the cause kept as InnerException.
                throw new InvalidOperationException("Erro ao extrair schema da resposta SOAP.", ex);
            }
        }

        /// <summary>
        /// Checks run in order, so the first missing field is reported. The credentials are
        /// required because the whole input is passed to the schema request.
        /// </summary>
        private void ThrowIfInvalidInput(HostGetFilterParamsInput input)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input), "Os dados informados são inválidos.");
            }

            if (string.IsNullOrWhiteSpace(input.ServerName))
            {
                throw new ArgumentException("O nome do servidor é obrigatório.", nameof(input.ServerName));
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
                throw new ArgumentException("A senha é obrigatória.", nameof(input.Password));
            }

            if (string.IsNullOrWhiteSpace(input.DataServerName))
            {
                throw new ArgumentException("O nome do Data Server é obrigatório.", nameof(input.DataServerName));
            }
        }
    }
}
