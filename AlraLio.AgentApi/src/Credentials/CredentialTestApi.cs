/*
 * Implements ICredentialTestApi by posting each input as JSON to the matching route on the Agent
 * and returning the DefaultResponse the Agent sends back.
 */
using System.Threading.Tasks;
using AlraLio.Core.Api;
using AlraLio.Dtos.Credentials.ConnectionTest;
using AlraLio.Engine.Http;

namespace AlraLio.AgentApi.Credentials
{
    /// <summary>
    /// Posts each test to the Agent's <c>api/credentials/test-connection/*</c> routes.
    /// </summary>
    public class CredentialTestApi : ICredentialTestApi
    {
        /// <summary>
        /// These routes must match those of the Agent's CredentialsController. Failures come back
        /// from AgentRequests as failed responses rather than as exceptions.
        /// </summary>
        public Task<DefaultResponse> TestSqlServerAsync(IHttpRequestHandler agent, AgentTestSqlServerConnectionInput input) =>
            AgentRequests.PostAsync(agent, "api/credentials/test-connection/sql-server", input);

        public Task<DefaultResponse> TestOracleAsync(IHttpRequestHandler agent, AgentTestOracleConnectionInput input) =>
            AgentRequests.PostAsync(agent, "api/credentials/test-connection/oracle", input);

        public Task<DefaultResponse> TestGitRepositoryAsync(IHttpRequestHandler agent, AgentTestGitRepositoryConnectionInput input) =>
            AgentRequests.PostAsync(agent, "api/credentials/test-connection/git", input);
    }
}
