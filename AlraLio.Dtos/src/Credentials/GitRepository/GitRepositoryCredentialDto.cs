/*
 * Stored Git credential: repository URL, branch and personal access token, plus the inherited
 * credential fields.
 */
namespace AlraLio.Dtos.Credentials.GitRepository
{
    public class GitRepositoryCredentialDto : CredentialDto
    {
        public string RepositoryUrl { get; set; }
        public string Branch { get; set; }
        public string PersonalAccessToken { get; set; }
    }
}
