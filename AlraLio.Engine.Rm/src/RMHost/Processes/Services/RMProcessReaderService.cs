/*
 * Fetches the parameter XML of an RM process job. The input's host URL, job id and execution id go
 * to the injected builder's GetJobParams step, and the built request supplies the SOAP endpoint,
 * action and envelope. The input's credentials are added before the SOAP handler sends it. The
 * handler's response text is returned unparsed.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Engine.Rm.RMHost.Builders;
using AlraLio.Engine.Rm.RMHost.Inputs;
using AlraLio.Engine.Rm.RMHost.Outputs;
using AlraLio.Engine.Rm.RMHost.Processes.Inputs;
using AlraLio.Engine.Rm.RMHost.Services;

namespace AlraLio.Engine.Rm.RMHost.Processes.Services
{
    /// <summary>
    /// Serviço responsável por executar os métodos de leitura de informações relacionadas ao ws <see cref="IRMSoapRequestHandler"/>.
    /// </summary>
    public class RMProcessReaderService : IRMProcessReaderService
    {
        #region Constructors

        public RMProcessReaderService(IRMProcessRequestBuilder requestBuilder, IRMSoapRequestHandler rmSoapRequestHandler)
        {
            _requestBuilder = requestBuilder ?? throw new ArgumentNullException(nameof(requestBuilder));
            _rmSoapRequestHandler = rmSoapRequestHandler ?? throw new ArgumentNullException(nameof(rmSoapRequestHandler));
        }

        #endregion

        #region Fields
        private readonly IRMProcessRequestBuilder _requestBuilder;
        private readonly IRMSoapRequestHandler _rmSoapRequestHandler;
        #endregion

        #region Public methods

        /// <summary>
        /// Retorna o xml de parâmetros de processo do aplicativo.
        /// </summary>        
        public async Task<string> GetProcessParamsProcXmlAsync(GetProcessParamsProcXmlInput input)
        {
            // The request is built first, so builder errors surface before any network call is
            // made.
            var rmHostRequest = GetProcessParamsProcRequest(input);
            return await InternalGetProcessParamsProcXmlAsync(input, rmHostRequest);
        }      

        private RMHostRequest GetProcessParamsProcRequest(GetProcessParamsProcXmlInput input)
        {
            var inputParameters = new RMHostGetJobParamsRequestInput
            {
                RMHostUrl = input.RmHostUrl,
                JobExecutionId = input.JobExecutionId,                
                JobId = input.JobId
            };

           // Build() produces the request whose SoapEndpoint, Action and Envelope are read by the
           // sending step below.
           return _requestBuilder.GetJobParams(inputParameters).Build();
        }
              

        private async Task<string> InternalGetProcessParamsProcXmlAsync(GetProcessParamsProcXmlInput input, RMHostRequest request)
        {
            // Credentials come from the original input, not from the built request, which is why
            // both are passed in.
            var requestInput = new RMSoapRequestInput()
            {
                RMHostUrl = request.SoapEndpoint,
                Action = request.Action,
                Envelope = request.Envelope,
                Username = input.Username,
                Password = input.Password,
                Timeout = (int)TimeSpan.FromSeconds(30).TotalMilliseconds
            };

            // Errors raised by the handler for RM error responses propagate unchanged to the
            // caller.
            return await _rmSoapRequestHandler.ExecuteAsync(requestInput);
        }
        #endregion        
    }
}
