/*
 * Builds, without sending it, the SOAP request that deletes one DataServer record by its key. The
 * primary-key extractor turns the selected record into a key string. That key goes, with the host
 * URL, data server name and context, to the request builder's DeleteRecordByKey. Build then
 * produces the envelope and endpoint details, which are copied into the returned DTO.
 * DeleteRecordByKey must be called before Build on the same injected builder, which holds the
 * pending request between the two calls.
 */
using System;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;
using AlraLio.Engine.Rm.RMHost.Builders;
using AlraLio.Engine.Rm.RMHost.DataServers.Inputs;
using AlraLio.Engine.Rm.RMHost.Outputs;

namespace AlraLio.Host.Services.RM.Services
{
    public class RmGetDeleteRecordXmlResultService : IRmGetDeleteRecordXmlResultService
    {
        private readonly IRMDataServerRequestBuilder _dataServerRequestBuilder;
        private readonly IRmPrimaryKeyExtractor _primaryKeyExtractor;

        public RmGetDeleteRecordXmlResultService(IRMDataServerRequestBuilder dataServerRequestBuilder, IRmPrimaryKeyExtractor primaryKeyExtractor)
        {
            _dataServerRequestBuilder = dataServerRequestBuilder ??
                throw new ArgumentNullException(nameof(dataServerRequestBuilder));
            _primaryKeyExtractor = primaryKeyExtractor ??
                throw new ArgumentNullException(nameof(primaryKeyExtractor));
        }

        public RmDeleteRecordXmlResultDto GetDeleteRecordXmlResult(HostGetDeleteRecordXmlResultInput input)
        {
            // Validation runs first, so missing fields fail before any key is extracted from the
            // record.
            ThrowIfInvalidInput(input);
            // A composite key comes back as values joined by ';', in the order of PrimaryKeyNames.
            var primaryKeysString = _primaryKeyExtractor.ExtractPrimaryKeyValues(input.PrimaryKeyNames, input.SelectedRecord);

            var deleteInput = new RmDataServerDeleteRecordByKeyRequestInput
            {
                RMHostUrl = input.RmHostUrl,
                DataServerName = input.DataServerName,
                PrimaryKey = primaryKeysString,
                Context = input.Context
            };

            _dataServerRequestBuilder.DeleteRecordByKey(deleteInput);

            var requestResult = _dataServerRequestBuilder.Build();

            // Only these five request fields are copied out, and nothing is sent to the host by
            // this method.
            return new RmDeleteRecordXmlResultDto
            {
                Envelope = requestResult.Envelope,
                SoapEndpoint = requestResult.SoapEndpoint,
                Action = requestResult.Action,
                WsdlUrl = requestResult.WsdlUrl,
                HostServerName = requestResult.HostServerName
            };
        }

        /// <summary>
        /// Checks run in order, so the first missing field is the one reported.
        /// </summary>
        private void ThrowIfInvalidInput(HostGetDeleteRecordXmlResultInput input)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input), "Os dados informados são inválidos.");
            }

            if (string.IsNullOrWhiteSpace(input.RmHostUrl))
            {
                throw new ArgumentException("A URL do RM Host é obrigatória.", nameof(input.RmHostUrl));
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
