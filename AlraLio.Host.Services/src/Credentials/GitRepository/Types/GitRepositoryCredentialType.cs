/*
 * Maps a stored GitRepositoryCredential to GraphQL, adding its URL, branch and token fields to
 * those CredentialType builds from the repository.
 */
using GraphQL.Types;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Credentials.GitRepository.Entities;
using AlraLio.Host.Services.Credentials.Types;

namespace AlraLio.Host.Services.Credentials.GitRepository.Types
{
    public class GitRepositoryCredentialType : CredentialType<GitRepositoryCredential>
    {
        public GitRepositoryCredentialType(IRepository<GitRepositoryCredential> repository)
            : base(repository)
        {
            this.Field<StringGraphType>()
                .Name("RepositoryUrl")
                .Resolve(x => x.Source.RepositoryUrl);

            this.Field<StringGraphType>()
                .Name("Branch")
                .Resolve(x => x.Source.Branch);

            // The personal access token is returned as stored, with no masking in this resolver.
            this.Field<StringGraphType>()
                .Name("PersonalAccessToken")
                .Resolve(x => x.Source.PersonalAccessToken);
        }
    }
}
