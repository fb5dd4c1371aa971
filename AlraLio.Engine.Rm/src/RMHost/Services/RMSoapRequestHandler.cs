/*
 * Sends RM SOAP requests through the generic SOAP handler and turns RM error responses into
 * exceptions. Input fields are copied into a SoapRequestInput, and the response is checked with
 * the RM error extensions. Only an error-free response is returned, as the text of its document.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Engine.Soap;
using AlraLio.Engine.Soap.Http;
using AlraLio.Engine.Rm.Extensions;
using AlraLio.Engine.Rm.RMHost.Inputs;
using System.Net;

namespace AlraLio.Engine.Rm.RMHost.Services
{
    /// <summary>
    /// Representa um manipulador de mensagens SOAP do RM.
    /// </summary>
    public class RMSoapRequestHandler : IRMSoapRequestHandler
    {
        #region Fields

        private readonly ISoapRequestHandler _soapRequestHandler;

        #endregion

        #region Constructors

        public RMSoapRequestHandler(ISoapRequestHandler soapRequestHandler)
        {
            _soapRequestHandler = soapRequestHandler ?? throw new ArgumentNullException(nameof(soapRequestHandler));
        }

        #endregion

        #region Public methods

        public async Task<string> ExecuteAsync(RMSoapRequestInput input)
        {
            // The timeout handed to the generic handler is 30, the seconds in a 30-second span.
            var requestInput = new SoapRequestInput
            {
                Endpoint = input.RMHostUrl,
                Password = input.Password,
                Username = input.Username,
                Message = new SoapRequestInputMessage { Action = input.Action, Envelope = input.Envelope },
                Timeout = (int)TimeSpan.FromSeconds(30).TotalSeconds
            };

            var response = await _soapRequestHandler.ExecuteAsync(requestInput);

            // Every RM error other than the unsupported GetJobParams case becomes an
            // UnauthorizedAccessException, whatever the error's cause.
            if (response.HasRMError())
            {
                // Only GetJobParams requests get the version message; other actions fall through
                // to the generic error path.
                if (IsProcessRequestOperation(input) && response.IsProcessRequestNotSupported())
                {
                    throw new InvalidOperationException("Resposta SOAP inválida ou nula. Essa funcionalidade está disponível somente para versões do RM a partir da 12.1.2506");
                }

                var errorMessage = response.ExtractErrorMessage();
                errorMessage = FormatUnauthorizedMessageIfNeeded(response, errorMessage);

                throw new UnauthorizedAccessException(errorMessage);
            }

            // The whole response document is returned, envelope included, so callers must extract
            // the result element themselves.
            return response.Document.ToString();
        }
        
        private static bool IsProcessRequestOperation(RMSoapRequestInput input)
        {
            // A null input or null Action counts as not a process request. The match is a
            // case-sensitive substring test, so any action containing 'GetJobParams' qualifies.
            return input?.Action != null && input.Action.Contains("GetJobParams");
        }

        private static string FormatUnauthorizedMessageIfNeeded(ISoapResponseResource response, string errorMessage)
        {
            // Null or blank messages and a null response pass through unchanged.
            if (string.IsNullOrWhiteSpace(errorMessage) || response == null)
            {
                return errorMessage;
            }

            // The hint is added only for an HTTP response with status 401 whose message, once
            // trimmed, is 'Unauthorized' in any case; ' unauthorized ' qualifies, 'Unauthorized
            // user' does not.
            if (response is IHttpSoapResponseResource httpResponse && 
                httpResponse.StatusCode == (int)HttpStatusCode.Unauthorized && 
                string.Equals(errorMessage.Trim(), "Unauthorized", StringComparison.OrdinalIgnoreCase))
            {
                return "Verifique se o DefaultDB está devidamente configurado no seu ambiente. " + errorMessage;
            }

            return errorMessage;
        }

        #endregion
    }
}
