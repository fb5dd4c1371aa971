/*
 * Exposes three POST routes under api/credentials/test-connection, for SQL Server, Oracle and Git.
 * Each route hands its input to the injected ICredentialConnectionTester and returns the
 * synchronous result through HandleAsync.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using AlraLio.Agent.Services.Credentials;
using AlraLio.Dtos.Credentials.ConnectionTest;

namespace AlraLio.Agent.Services.Controllers
{
    /// <summary>
    /// A connection that fails is still a 200: the test result says so in Data.
    /// </summary>
    [Route("api/credentials/test-connection")]
    public class CredentialsController : AgentControllerBase
    {
        /// <summary>
        /// SUCCESS goes with the tester's result; FAILED is used only when the tester throws.
        /// </summary>
        private const string SUCCESS = "Teste de conexão concluído.";
        private const string FAILED = "Erro ao testar conexão.";

        /// <summary>
        /// The test runs synchronously inside the lambda, so an exception it throws is still caught
        /// by HandleAsync and answered with 400.
        /// </summary>
        [HttpPost("sql-server")]
        public Task<IActionResult> TestSqlServer(AgentTestSqlServerConnectionInput input, [FromServices] ICredentialConnectionTester tester) =>
            HandleAsync(() => Task.FromResult<object>(tester.TestSqlServer(input)), SUCCESS, FAILED);

        [HttpPost("oracle")]
        public Task<IActionResult> TestOracle(AgentTestOracleConnectionInput input, [FromServices] ICredentialConnectionTester tester) =>
            HandleAsync(() => Task.FromResult<object>(tester.TestOracle(input)), SUCCESS, FAILED);

        [HttpPost("git")]
        public Task<IActionResult> TestGitRepository(AgentTestGitRepositoryConnectionInput input, [FromServices] ICredentialConnectionTester tester) =>
            HandleAsync(() => Task.FromResult<object>(tester.TestGitRepository(input)), SUCCESS, FAILED);
    }
}
