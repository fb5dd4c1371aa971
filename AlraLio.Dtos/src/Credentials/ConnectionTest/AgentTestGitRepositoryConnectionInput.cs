/*
 * Parameters for testing access to one Git repository branch with a personal access token.
 */
namespace AlraLio.Dtos.Credentials.ConnectionTest
{
    public class AgentTestGitRepositoryConnectionInput
    {
        public string RepositoryUrl { get; set; }
        public string Branch { get; set; }
        public string PersonalAccessToken { get; set; }
    }
}
