/*
 * Fluent builder that sets the Git-specific fields on the GitRepositoryCredential instance held by
 * the CredentialBuilder base; each With method writes straight to Instance and returns the same
 * builder for chaining.
 */
using AlraLio.Abstractions.IO;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Credentials.Builders;
using AlraLio.Domain.Credentials.GitRepository.Entities;

namespace AlraLio.Domain.Credentials.GitRepository.Builders
{
    public class GitRepositoryCredentialBuilder :
        CredentialBuilder<GitRepositoryCredential>
    {
        public GitRepositoryCredentialBuilder(
            IEntityBuilderServices<GitRepositoryCredential> services)
            : base(services)
        {
        }

        public GitRepositoryCredentialBuilder WithRepositoryUrl(string repositoryUrl)
        {
            // Only a non-blank URL is checked, so null, empty or whitespace values are stored
            // unvalidated; a non-blank value failing WebPath.IsValid throws
            // BuildValidationException naming RepositoryUrl and leaves Instance unchanged.
            if (!string.IsNullOrWhiteSpace(repositoryUrl))
            {
                if (!WebPath.IsValid(repositoryUrl))
                {
                    throw new BuildValidationException(
                        new ValidationResult(
                            new ValidationItem(nameof(GitRepositoryCredential.RepositoryUrl), false, "A URL do repositório deve ser uma URL HTTP/HTTPS válida.")));
                }
            }

            Instance.RepositoryUrl = repositoryUrl;

            return this;
        }

        public GitRepositoryCredentialBuilder WithBranch(string branch)
        {
            // Branch and token are stored as given, with no check in the builder.
            Instance.Branch = branch;

            return this;
        }

        public GitRepositoryCredentialBuilder WithPersonalAccessToken(string personalAccessToken)
        {
            Instance.PersonalAccessToken = personalAccessToken;

            return this;
        }
    }
}
