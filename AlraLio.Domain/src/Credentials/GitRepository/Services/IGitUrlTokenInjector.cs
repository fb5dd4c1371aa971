/*
 * Produces a repository URL string that combines the given URL with a personal access token.
 */
namespace AlraLio.Domain.Credentials.GitRepository.Services
{
    public interface IGitUrlTokenInjector
    {
        string InjectToken(string repositoryUrl, string personalAccessToken);
    }
}
