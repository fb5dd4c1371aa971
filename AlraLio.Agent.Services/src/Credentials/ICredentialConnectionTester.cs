/*
 * Declares connection tests for SQL Server, Oracle and Git repository credentials, each taking its
 * own agent input and returning a shared result DTO.
 */
using AlraLio.Dtos.Credentials.ConnectionTest;

namespace AlraLio.Agent.Services.Credentials
{
    public interface ICredentialConnectionTester
    {
        CredentialConnectionTestResultDto TestSqlServer(AgentTestSqlServerConnectionInput input);
        CredentialConnectionTestResultDto TestOracle(AgentTestOracleConnectionInput input);
        CredentialConnectionTestResultDto TestGitRepository(AgentTestGitRepositoryConnectionInput input);
    }
}
