using System.Threading.Tasks;
using AlraLio.Core.Api;
using AlraLio.Dtos.Credentials.ConnectionTest;
using AlraLio.Engine.Http;

namespace AlraLio.AgentApi.Credentials
{
    /// <summary>
    /// The Host's client of an Agent's credential tests: each call goes through the given REST
    /// connection to the Agent, which tries the connection and answers with a
    /// <see cref="CredentialConnectionTestResultDto"/> in Data.
    /// </summary>
    public interface ICredentialTestApi
    {
        Task<DefaultResponse> TestSqlServerAsync(IHttpRequestHandler agent, AgentTestSqlServerConnectionInput input);
        Task<DefaultResponse> TestOracleAsync(IHttpRequestHandler agent, AgentTestOracleConnectionInput input);
        Task<DefaultResponse> TestGitRepositoryAsync(IHttpRequestHandler agent, AgentTestGitRepositoryConnectionInput input);
    }
}
