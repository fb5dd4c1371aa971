/*
 * Same Git fields as AgentTestGitRepositoryConnectionInput plus a ServerName, exposed through
 * ICredentialTestParameters.
 */
namespace AlraLio.Dtos.Credentials.ConnectionTest
{
    public class TestGitRepositoryConnectionInput : ICredentialTestParameters
    {
        public string ServerName { get; set; }
        public string RepositoryUrl { get; set; }
        public string Branch { get; set; }
        public string PersonalAccessToken { get; set; }
    }
}
