/*
 * Checks a Git repository connection from an agent input and reports a credential connection-test
 * result.
 */
using AlraLio.Dtos.Credentials.ConnectionTest;

namespace AlraLio.Domain.Credentials.GitRepository.Services
{
    public interface IGitRepositoryConnectionTester
    {
        CredentialConnectionTestResultDto Test(AgentTestGitRepositoryConnectionInput input);
    }
}
