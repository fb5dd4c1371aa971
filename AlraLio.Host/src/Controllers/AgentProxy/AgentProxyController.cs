/*
 * Authorized POST endpoints that hand HTTP requests, SOAP requests and trial C# compilation to
 * injected services. Each action awaits one service call and returns its result inside
 * DefaultResponse.Success with 200 OK. Any exception from the service becomes a 400 whose
 * DefaultResponse.Failed body carries a fixed Portuguese message and the exception. The controller
 * keeps no state beyond the three services it receives through the constructor.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using AlraLio.Core.Api;
using AlraLio.Dtos.AgentProxy.Inputs;
using AlraLio.Host.Services.AgentProxy.Services;

namespace AlraLio.Host.Controllers.AgentProxy
{
    [Route("api/agent-proxy")]
    [ApiController]
    [Authorize]
    public class AgentProxyController : ControllerBase
    {
        private readonly IHttpProxyService _httpProxyService;
        private readonly ISoapProxyService _soapProxyService;
        private readonly ICSharpCompileService _cSharpCompileService;

        /// <summary>
        /// A null dependency is rejected here, at construction, so the actions below can call their
        /// services without checking for null.
        /// </summary>
        public AgentProxyController(IHttpProxyService httpProxyService, ISoapProxyService soapProxyService, ICSharpCompileService cSharpCompileService)
        {
            _httpProxyService = httpProxyService ?? throw new ArgumentNullException(nameof(httpProxyService));
            _soapProxyService = soapProxyService ?? throw new ArgumentNullException(nameof(soapProxyService));
            _cSharpCompileService = cSharpCompileService ?? throw new ArgumentNullException(nameof(cSharpCompileService));
        }

        /// <summary>
        /// The parameters have no binding attribute, so under ApiController a complex input type is
        /// bound from the request body.
        /// </summary>
        [HttpPost("http-request")]
        public async Task<IActionResult> HttpRequestAsync(HostHttpRequestInput input)
        {
            try
            {
                var result = await _httpProxyService.ExecuteAsync(input);
                return Ok(DefaultResponse.Success("Requisição HTTP executada com sucesso.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Erro ao executar a requisição HTTP.", ex));
            }
        }

        [HttpPost("soap-request")]
        public async Task<IActionResult> SoapRequestAsync(HostSoapRequestInput input)
        {
            try
            {
                var result = await _soapProxyService.ExecuteAsync(input);
                return Ok(DefaultResponse.Success("Requisição SOAP executada com sucesso.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Erro ao executar a requisição SOAP.", ex));
            }
        }

        [HttpPost("soap-batch-request")]
        public async Task<IActionResult> SoapBatchRequestAsync(HostSoapBatchRequestInput input)
        {
            try
            {
                var result = await _soapProxyService.ExecuteBatchAsync(input);
                // Unlike the single SOAP action, the response data here is only the Results member
                // of the batch result, not the whole object.
                return Ok(DefaultResponse.Success("Requisições SOAP executadas com sucesso.", result.Results));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Erro ao executar as requisições SOAP.", ex));
            }
        }

        [HttpPost("csharp/try-compile")]
        public async Task<IActionResult> TryCompileAsync(HostCSharpCompileInput input)
        {
            try
            {
                // Only an exception thrown by the service produces 400. Whatever result object the
                // service returns is sent back with 200.
                var result = await _cSharpCompileService.TryCompileAsync(input);
                return Ok(DefaultResponse.Success("Compilação C# executada com sucesso.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Erro ao compilar o código C#.", ex));
            }
        }
    }
}
