/*
 * Declares the GraphQL query for Git repository credentials by closing CredentialQuery over
 * GitRepositoryCredential and its output type. It adds no members, so query behaviour comes from
 * the base, which uses the injected access-control and auth-context services.
 */
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Credentials.GitRepository.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Host.Services.Credentials.Attributes;
using AlraLio.Host.Services.Credentials.GitRepository.Types;

namespace AlraLio.Host.Services.Credentials.GitRepository
{
    [CredentialQueryMeta("gitRepositoryCredential", "Credenciais de repositório Git")]
    internal class GitRepositoryCredentialQuery : CredentialQuery<GitRepositoryCredential, GitRepositoryCredentialType>
    {
        public GitRepositoryCredentialQuery(IEntityAccessControl<Credential, CredentialUserGroupPermissions> accessControl, IAuthContextAccessor authContextAccessor) 
            : base(accessControl, authContextAccessor)
        {
        }
    }
}
