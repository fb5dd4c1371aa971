/*
 * Defines the GraphQL input for a Git repository credential, adding the repository URL, an
 * optional branch and a personal access token to the common DisplayName and UserGroupPermissions
 * fields.
 */
using AlraLio.Dtos.Credentials.GitRepository;
using AlraLio.Host.Services.Credentials.Inputs;
using AlraLio.Host.Services.Identity.Inputs;

namespace AlraLio.Host.Services.Credentials.GitRepository.Inputs
{
    internal class GitRepositoryCredentialInput : CredentialInput<GitRepositoryCredentialDto>
    {
        public GitRepositoryCredentialInput() : base()
        {
            this.Field<GraphQL.Types.NonNullGraphType<GraphQL.Types.StringGraphType>>
                ("RepositoryUrl", "URL do repositório Git (HTTPS)");

            // Branch is the only nullable field here, so a request may omit it and the mutation
            // then passes null to the builder.
            this.Field<GraphQL.Types.StringGraphType>
                ("Branch", "Branch do repositório (opcional)");

            this.Field<GraphQL.Types.NonNullGraphType<GraphQL.Types.StringGraphType>>
                ("PersonalAccessToken", "Token de acesso pessoal (PAT)");
        }
    }
}
