/*
 * Authorized endpoints that test connections, either from an id carried in the input or from
 * connection parameters posted directly for SQL Server, Oracle or a Git repository. All four
 * routes delegate to a single ICredentialConnectionTestService and wrap its result in
 * DefaultResponse.Success. Exceptions become 400 with a generic message and the exception. Only
 * the id-based route maps UnauthorizedAccessException to 401, and that response carries just the
 * exception's message.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using AlraLio.Core.Api;
using AlraLio.Dtos.Credentials.ConnectionTest;
using AlraLio.Host.Services.Credentials.Services;

namespace AlraLio.Host.Controllers.Credentials
{
    [Route("api/credentials")]
    [ApiController]
    [Authorize]
    public class CredentialsController : ControllerBase
    {
        /// <summary>
        /// The only dependency. The id-based route uses TestFromIdAsync; the other three routes use
        /// TestFromParametersAsync.
        /// </summary>
        private readonly ICredentialConnectionTestService _connectionTestService;

        public CredentialsController(ICredentialConnectionTestService connectionTestService)
        {
            _connectionTestService = connectionTestService ?? throw new ArgumentNullException(nameof(connectionTestService));
        }

        [HttpPost("test-connection-from-id")]
        public async Task<IActionResult> TestConnectionFromIdAsync([FromBody] TestCredentialConnectionInput input)
        {
            try
            {
                var result = await _connectionTestService.TestFromIdAsync(input);

                return Ok(DefaultResponse.Success("Teste de conexão concluído.", result));
            }
            catch (UnauthorizedAccessException ex)
            {
                return Unauthorized(DefaultResponse.Failed(ex.Message));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Erro ao testar conexão.", ex));
            }
        }

        [HttpPost("test-connection/sql-server")]
        public async Task<IActionResult> TestSqlServerConnectionAsync([FromBody] TestSqlServerConnectionInput input)
        {
            try
            {
                // input?.ServerName yields null when the body is null instead of throwing here, so
                // the null input reaches the service. The Oracle and Git actions follow the same
                // pattern.
                var result = await _connectionTestService.TestFromParametersAsync(input, serverName: input?.ServerName);

                return Ok(DefaultResponse.Success("Teste de conexão concluído.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Erro ao testar conexão.", ex));
            }
        }

        [HttpPost("test-connection/oracle")]
        public async Task<IActionResult> TestOracleConnectionAsync([FromBody] TestOracleConnectionInput input)
        {
            try
            {
                var result = await _connectionTestService.TestFromParametersAsync(input, serverName: input?.ServerName);

                return Ok(DefaultResponse.Success("Teste de conexão concluído.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Erro ao testar conexão.", ex));
            }
        }

        [HttpPost("test-connection/git")]
        public async Task<IActionResult> TestGitConnectionAsync([FromBody] TestGitRepositoryConnectionInput input)
        {
            try
            {
                // Same call as the SQL Server and Oracle actions. Only the bound input type
                // differs, which lets the service tell the three cases apart.
                var result = await _connectionTestService.TestFromParametersAsync(input, serverName: input?.ServerName);

                return Ok(DefaultResponse.Success("Teste de conexão concluído.", result));
            }
            catch (Exception ex)
            {
                return BadRequest(DefaultResponse.Failed("Erro ao testar conexão.", ex));
            }
        }
    }
}
