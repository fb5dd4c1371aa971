/*
 * Authorized endpoints under api/rm. Each action forwards its posted input to one dedicated
 * service and returns the result inside DefaultResponse.Success with 200. The services cover
 * broker data, host connection tests, read views, filter parameters, process search, process
 * requests, DataServer records, SaveRecord and DeleteRecordByKey XML results, and the available
 * services. Every action catches any exception and returns 400 with DefaultResponse.Failed, a
 * fixed Portuguese message and the exception. The controller keeps no state of its own beyond the
 * ten injected services.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using AlraLio.Core.Api;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Host.Services.RM.Services;

namespace AlraLio.Host.Controllers.Rm
{
    [Route("api/rm")]
    [ApiController]
    [Authorize]
    public class RmController : ControllerBase
    {
        /// <summary>
        /// One service per endpoint: each of these ten fields is used by exactly one action below.
        /// </summary>
        private readonly IRmBrokerDataHandler _brokerDataHandler;
        private readonly IRmHostConnectionTester _rmHostConnectionTester;
        private readonly IRmReadViewService _rmReadViewService;
        private readonly IRmGetFilterParamsService _rmGetFilterParamsService;
        private readonly IRmProcessesSearcher _rmProcessesSearcher;
        private readonly IRmProcessRequestService _rmProcessRequestService;
        private readonly IRmDataServerRecordsService _rmDataServerRecordsService;
        private readonly IRmGetSaveRecordXmlResultService _rmGetSaveRecordXmlResultService;
        private readonly IRmGetDeleteRecordXmlResultService _rmGetDeleteRecordXmlResultService;
        private readonly IRmAvailableServicesService _rmAvailableServicesService;

        /// <summary>
        /// A null for any of the ten services throws ArgumentNullException, so the actions can use
        /// every field without checks.
        /// </summary>
        public RmController(IRmBrokerDataHandler brokerDataHandler, IRmHostConnectionTester rmHostConnectionTester, IRmReadViewService rmReadViewService, IRmGetFilterParamsService rmGetFilterParamsService, IRmProcessesSearcher rmProcessesSearcher, IRmProcessRequestService rmProcessRequestService, IRmDataServerRecordsService rmDataServerRecordsService, IRmGetSaveRecordXmlResultService rmGetSaveRecordXmlResultService, IRmGetDeleteRecordXmlResultService rmGetDeleteRecordXmlResultService, IRmAvailableServicesService rmAvailableServicesService)
        {
            _brokerDataHandler = brokerDataHandler ?? throw new ArgumentNullException(nameof(brokerDataHandler));
            _rmHostConnectionTester = rmHostConnectionTester ?? throw new ArgumentNullException(nameof(rmHostConnectionTester));
            _rmReadViewService = rmReadViewService ?? throw new ArgumentNullException(nameof(rmReadViewService));
            _rmGetFilterParamsService = rmGetFilterParamsService ?? throw new ArgumentNullException(nameof(rmGetFilterParamsService));
            _rmProcessesSearcher = rmProcessesSearcher ?? throw new ArgumentNullException(nameof(rmProcessesSearcher));
            _rmProcessRequestService = rmProcessRequestService ?? throw new ArgumentNullException(nameof(rmProcessRequestService));
            _rmDataServerRecordsService = rmDataServerRecordsService ?? throw new ArgumentNullException(nameof(rmDataServerRecordsService));
            _rmGetSaveRecordXmlResultService = rmGetSaveRecordXmlResultService ?? throw new ArgumentNullException(nameof(rmGetSaveRecordXmlResultService));
            _rmGetDeleteRecordXmlResultService = rmGetDeleteRecordXmlResultService ?? throw new ArgumentNullException(nameof(rmGetDeleteRecordXmlResultService));
            _rmAvailableServicesService = rmAvailableServicesService ?? throw new ArgumentNullException(nameof(rmAvailableServicesService));
        }

        /// <summary>
        /// No binding attribute is given, so under ApiController this complex input is read from
        /// the JSON body, as in every action here.
        /// </summary>
        [HttpPost("broker-data")]
        public async Task<IActionResult> GetBrokerDataAsync(HostGetBrokerDataInput input)
        {
            try
            {
                // The handler's result is returned unchanged as the response data. A thrown
                // exception yields the 400 below instead.
                var result = await _brokerDataHandler.GetBrokerDataAsync(input);
                return Ok(DefaultResponse.Success("Dados do broker RM carregados com sucesso.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Erro ao carregar dados do broker RM.", ex));
            }
        }

        [HttpPost("test-rm-host-connection")]
        public async Task<IActionResult> TestRmHostConnectionAsync(HostTestRmHostConnectionInput input)
        {
            try
            {
                // Test returns no value. Success is signaled only by finishing without an
                // exception, and the 200 response carries a message but no data.
                await _rmHostConnectionTester.Test(input);
                return Ok(DefaultResponse.Success("Conexão realizada com sucesso"));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Erro ao testar conexão com o host RM.", ex));
            }
        }

        [HttpPost("read-view")]
        public async Task<IActionResult> GetReadViewAsync(HostReadViewInput input)
        {
            try
            {
                // GetReadView is awaited and its result passed through as is. Any error, including
                // one raised by the remote host during the call, ends in the catch below.
                var result = await _rmReadViewService.GetReadView(input);
                return Ok(DefaultResponse.Success("ReadView obtido com sucesso.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Falha ao obter o ReadView.", ex));
            }
        }

        [HttpPost("filter-params")]
        public async Task<IActionResult> GetFilterParamsAsync(HostGetFilterParamsInput input)
        {
            try
            {
                // Filter parameters come back as the response data. The controller does not
                // inspect or reshape them.
                var result = await _rmGetFilterParamsService.GetFilterParams(input);
                return Ok(DefaultResponse.Success("Parâmetros de filtro obtidos com sucesso.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Falha ao obter os parâmetros de filtro.", ex));
            }
        }

        [HttpPost("process-search")]
        public async Task<IActionResult> SearchProcessesAsync(HostSearchProcessesInput input)
        {
            try
            {
                // The search result is returned whole, whatever its size. Any paging or filtering
                // would have to come from the input or the service.
                var result = await _rmProcessesSearcher.SearchAsync(input);
                return Ok(DefaultResponse.Success("Listagem de Processos obtida com sucesso.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Falha ao obter a listagem de processos.", ex));
            }
        }

        [HttpPost("process-request")]
        public async Task<IActionResult> GetProcessRequestAsync(HostProcessRequestInput input)
        {
            try
            {
                // The service's result is sent back as data. The failure message names the process
                // itself rather than the request.
                var result = await _rmProcessRequestService.GetProcessRequestAsync(input);
                return Ok(DefaultResponse.Success("Requisição do processo criada com sucesso.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Falha ao obter o processo.", ex));
            }
        }

        [HttpPost("dataserver-records")]
        public async Task<IActionResult> GetDataServerRecordsAsync(HostGetDataServerRecordsInput input)
        {
            try
            {
                // The DataServer records returned by the service form the response data unchanged.
                var result = await _rmDataServerRecordsService.GetDataServerRecords(input);
                    return Ok(DefaultResponse.Success("Registros do DataServer obtidos com sucesso.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Falha ao obter registros do DataServer.", ex));
            }
        }

        [HttpPost("save-record-xml-result")]
        public async Task<IActionResult> GetSaveRecordXmlResultAsync(HostGetSaveRecordXmlResultInput input)
        {
            try
            {
                // The SaveRecord XML result is awaited here, unlike the delete variant below.
                var result = await _rmGetSaveRecordXmlResultService.GetSaveRecordXmlResultAsync(input);
                return Ok(DefaultResponse.Success("XML de SaveRecord obtido com sucesso.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Falha ao obter o XML de SaveRecord.", ex));
            }
        }

        [HttpPost("delete-record-by-key-xml-result")]
        public async Task<IActionResult> GetDeleteRecordXmlResultAsync(HostGetDeleteRecordXmlResultInput input)
        {
            try
            {
                // This service is called synchronously, unlike the others, so no await occurs and
                // the action's Task is already complete when it returns. Exceptions are still
                // caught by the surrounding try.
                var result = _rmGetDeleteRecordXmlResultService.GetDeleteRecordXmlResult(input);
                return Ok(DefaultResponse.Success("XML de DeleteRecordByKey obtido com sucesso.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Falha ao obter o XML de DeleteRecordByKey.", ex));
            }
        }

        [HttpPost("available-services")]
        public async Task<IActionResult> GetAvailableServicesAsync(HostGetRmAvailableServicesInput input)
        {
            try
            {
                // The last action follows the same pattern: its data is the service result, and on
                // failure the 400 carries the exception alongside the fixed message.
                var result = await _rmAvailableServicesService.GetAvailableServicesAsync(input);
                return Ok(DefaultResponse.Success("Serviços disponíveis obtidos com sucesso.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Falha ao obter os serviços disponíveis.", ex));
            }
        }
    }
}
