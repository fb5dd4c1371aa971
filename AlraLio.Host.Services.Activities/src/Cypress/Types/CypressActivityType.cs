/*
 * Describes how a Cypress activity is returned over GraphQL. It adds the repository source, local
 * path, parameters, environment parameters and Git credential to the fields that the ActivityType
 * base supplies. The credential object is fetched through an entity loader only when the client
 * selects it. Its raw id is also offered as a separate field.
 */
using GraphQL.Types;

using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Credentials.GitRepository.Entities;
using AlraLio.Dtos.Activities.Cypress;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Credentials.GitRepository.Types;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Cypress.Types
{
    internal class CypressActivityType : ActivityType<CypressActivity>
    {
        public CypressActivityType(IActivityTypeServices<CypressActivity> services, IActivityLoader activityLoader, IEntityLoader<GitRepositoryCredential> gitRepositoryCredentialLoader)
            : base(services, activityLoader)
        {
            // Returns the stored id without any lookup, so clients that need only the id avoid
            // loading the credential.
            Field<IdGraphType>()
                .Name("GitRepositoryCredentialId")
                .Resolve(x => x.Source.GitRepositoryCredentialId);
            Field<GitRepositoryCredentialType>()
                .Name("gitRepositoryCredential")
                .ResolveAsync(async x =>
                    {
                        // When no credential id is stored, the field resolves to null and the
                        // loader is never called.
                        if (x.Source.GitRepositoryCredentialId.HasValue)
                        {
                            return await gitRepositoryCredentialLoader.LoadByIdAsync(x.Source.GitRepositoryCredentialId.Value);
                        }
                        return null;
                    });

            // Domain value is exposed through the DTO enumeration, so both enums must keep
            // matching member values.
            Field<EnumerationGraphType<RepositorySourceDto>>()
                .Name("RepositorySource")
                .Resolve(x => (RepositorySourceDto)x.Source.RepositorySource);
            Field<StringGraphType>()
                .Name("LocalPath")
                .Resolve(x => x.Source.LocalPath);

            // The parameters value object is passed through as is. CypressParametersType decides
            // which of its members are exposed.
            Field<CypressParametersType>()
                .Name("Parameters")
                .Resolve(x => x.Source.Parameters);

            // Each list entry is rendered by CypressEnvironmentParamType. A null list gives a null
            // field.
            Field<ListGraphType<CypressEnvironmentParamType>>()
                .Name("EnvironmentParams")
                .Resolve(x => x.Source.EnvironmentParams);
        }
    }
}
