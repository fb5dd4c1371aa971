/*
 * Exposes the RM routes under api/rm, one POST per operation: reading views, records, broker data
 * and schemas, getting and searching processes, listing available services and testing the RM host
 * connection. Each action takes its input from the request body and a service injected for that
 * call. It awaits the service inside HandleAsync and returns the result as Data, with a Portuguese
 * message for success or failure. The actions share no state.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using AlraLio.Agent.Services.RM.Services;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.Rm.RMHost.Services;

namespace AlraLio.Agent.Services.Controllers
{
    /// <summary>
    /// Each action's route is appended to this prefix, e.g. read-view is served at
    /// api/rm/read-view.
    /// </summary>
    [Route("api/rm")]
    public class RmController : AgentControllerBase
    {
        /// <summary>
        /// A Task&lt;T&gt; is not a Task&lt;object&gt;, so each lambda awaits the service and
        /// returns its typed result as object for HandleAsync.
        /// </summary>
        [HttpPost("read-view")]
        public Task<IActionResult> GetReadViewAsync(AgentReadViewInput input, [FromServices] IRmReadViewService service) =>
            HandleAsync(async () => await service.GetReadView(input), "Visão lida com sucesso.", "Erro ao ler a visão do DataServer.");

        [HttpPost("broker-data")]
        public Task<IActionResult> GetBrokerDataAsync(AgentGetBrokerDataInput input, [FromServices] IBrokerDataReaderService service) =>
            HandleAsync(async () => await service.GetBrokerDataAsync(input), "Dados do broker RM carregados com sucesso.", "Erro ao carregar dados do broker RM.");

        [HttpPost("schema")]
        public Task<IActionResult> GetSchemaAsync(AgentGetFilterParamsInput input, [FromServices] IRmGetSchemaService service) =>
            HandleAsync(async () => await service.GetSchema(input), "Schema obtido com sucesso.", "Erro ao obter o schema do DataServer.");

        /// <summary>
        /// Test returns no value, so the lambda returns null and a successful connection is a 200
        /// with null Data. Any failure has to come as an exception, which is answered with 400.
        /// </summary>
        [HttpPost("test-rm-host-connection")]
        public Task<IActionResult> TestRmHostConnectionAsync(AgentTestRmHostConnectionInput input, [FromServices] IRmHostConnectionTester tester) =>
            HandleAsync(async () => { await tester.Test(input); return null; }, "Conexão realizada com sucesso", "Erro ao testar conexão com o host RM.");

        [HttpPost("read-record")]
        public Task<IActionResult> GetReadRecordAsync(AgentReadRecordInput input, [FromServices] IRmReadRecordService service) =>
            HandleAsync(async () => await service.GetReadRecord(input), "Registro lido com sucesso.", "Erro ao ler o registro do DataServer.");

        [HttpPost("process-request")]
        public Task<IActionResult> GetProcessRequestAsync(AgentProcessRequestInput input, [FromServices] IRmProcessRequestService service) =>
            HandleAsync(async () => await service.GetProcessRequestAsync(input), "Requisição do processo obtida com sucesso.", "Erro ao obter a requisição do processo.");

        [HttpPost("process-search")]
        public Task<IActionResult> SearchProcessesAsync(AgentSearchProcessesInput input, [FromServices] IRmProcessesSearcher searcher) =>
            HandleAsync(async () => await searcher.SearchAsync(input), "Processos obtidos com sucesso.", "Erro ao buscar os processos.");

        [HttpPost("available-services")]
        public Task<IActionResult> GetAvailableServicesAsync(AgentGetRmAvailableServicesInput input, [FromServices] IRmAvailableServicesReader reader) =>
            HandleAsync(async () => await reader.GetAvailableServicesAsync(input), "Serviços obtidos com sucesso.", "Erro ao obter serviços disponíveis do RM.");
    }
}
