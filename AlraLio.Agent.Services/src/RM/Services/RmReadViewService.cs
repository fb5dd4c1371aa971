/*
 * Reads a DataServer view from an RM host over SOAP. The input is validated first. The request
 * builder then produces the SOAP endpoint, action and envelope for a read-view call. The RM SOAP
 * handler sends that with the caller's credentials, and the raw response string is returned
 * unchanged.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.Rm.RMHost.Builders;
using AlraLio.Engine.Rm.RMHost.DataServers.Inputs;
using AlraLio.Engine.Rm.RMHost.Inputs;
using AlraLio.Engine.Rm.RMHost.Services;

namespace AlraLio.Agent.Services.RM.Services
{
    public class RmReadViewService : IRmReadViewService
    {
        private readonly IRMDataServerRequestBuilder _rmRequestBuilder;
        private readonly IRMSoapRequestHandler _rmSoapRequestHandler;

        public RmReadViewService(IRMDataServerRequestBuilder rmRequestBuilder, IRMSoapRequestHandler rmSoapRequestHandler)
        {
            _rmRequestBuilder   = rmRequestBuilder ?? throw new ArgumentNullException(nameof(rmRequestBuilder));
            _rmSoapRequestHandler = rmSoapRequestHandler ?? throw new ArgumentNullException(nameof(rmSoapRequestHandler));
        }

        public async Task<string> GetReadView(AgentReadViewInput input)
        {
            ThrowIfInvalidInput(input);

            // A null filter or context becomes an empty string, so the builder never receives null
            // for those two fields.
            var dataServerInput = new RmDataServerReadViewRequestInput
            {
                DataServerName = input.DataServerName,
                RMHostUrl      = input.RmHostUrl,
                Filter         = input.Filter ?? "",
                Context        = input.Context ?? ""
            };

            var request = _rmRequestBuilder.GetReadView(dataServerInput).Build();

            // The endpoint comes from the built request, not from the input URL. The timeout is
            // given in milliseconds: 30 seconds × 1000 = 30000.
            var soapInput = new RMSoapRequestInput
            {
                RMHostUrl = request.SoapEndpoint,
                Password  = input.Password,
                Username  = input.Username,
                Action    = request.Action,
                Envelope  = request.Envelope,
                Timeout   = (int)TimeSpan.FromSeconds(30).TotalMilliseconds
            };

            return await _rmSoapRequestHandler.ExecuteAsync(soapInput);
        }

        /// <summary>
        /// Checks run in order, and the first missing field throws. The filter and context are not
        /// checked because they are defaulted above.
        /// </summary>
        private void ThrowIfInvalidInput(AgentReadViewInput input)
        {
            if (input is null)
                throw new ArgumentNullException("Os dados informados são inválidos");

            if (string.IsNullOrWhiteSpace(input.RmHostUrl))
                throw new ArgumentException("A URL do RM Host é obrigatória.", nameof(input.RmHostUrl));

            if (string.IsNullOrWhiteSpace(input.Username))
                throw new ArgumentException("O nome do usuário é obrigatório.", nameof(input.Username));

            if (string.IsNullOrWhiteSpace(input.Password))
                throw new ArgumentException("A senha do usuário é obrigatória.", nameof(input.Password));

            if (string.IsNullOrWhiteSpace(input.DataServerName))
                throw new ArgumentException("O nome do DataServer é obrigatório.", nameof(input.DataServerName));
        }
    }
}
