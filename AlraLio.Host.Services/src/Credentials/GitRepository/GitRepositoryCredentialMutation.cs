/*
 * Handles create and update of Git repository credentials. The CreateAndUpdateCredentialMutation
 * base invokes BuildCredential with a GitRepositoryCredentialBuilder. This override copies the
 * repository URL, branch and access token from the input argument onto that builder through
 * chained calls.
 */
using GraphQL;
using GraphQL.Types;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Credentials.GitRepository.Builders;
using AlraLio.Domain.Credentials.GitRepository.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Dtos.Credentials.GitRepository;
using AlraLio.Host.Services.Credentials.Attributes;
using AlraLio.Host.Services.Credentials.GitRepository.Inputs;
using AlraLio.Host.Services.Credentials.GitRepository.Types;

namespace AlraLio.Host.Services.Credentials.GitRepository
{
    [CredentialMutationMeta("gitRepositoryCredential", "Credenciais de repositório Git")]
    internal class GitRepositoryCredentialMutation : CreateAndUpdateCredentialMutation<GitRepositoryCredential, GitRepositoryCredentialBuilder, GitRepositoryCredentialType, GitRepositoryCredentialInput>
    {
        public GitRepositoryCredentialMutation(Core.Domain.Services.IManager<GitRepositoryCredential, GitRepositoryCredentialBuilder> manager, IEntityAccessControl<Credential, CredentialUserGroupPermissions> accessControl, IAuthContextAccessor authAccessor)
            : base(manager, accessControl, authAccessor)
        {

        }

        /// <summary>
        /// No null check is done here: RepositoryUrl and PersonalAccessToken are non-null in
        /// GitRepositoryCredentialInput, while Branch is optional and may reach WithBranch as null.
        /// </summary>
        protected override void BuildCredential(IResolveFieldContext<object> context, GitRepositoryCredentialBuilder builder)
        {
            var repositoryCredentialDto = context.GetArgument<GitRepositoryCredentialDto>(CREDENTIAL_ARG);

            // Only the three Git-specific values are applied here; DisplayName and
            // UserGroupPermissions from the same DTO are not set in this method.
            builder
                .WithRepositoryUrl(repositoryCredentialDto.RepositoryUrl)
                .WithBranch(repositoryCredentialDto.Branch)
                .WithPersonalAccessToken(repositoryCredentialDto.PersonalAccessToken);
        }
    }
}
