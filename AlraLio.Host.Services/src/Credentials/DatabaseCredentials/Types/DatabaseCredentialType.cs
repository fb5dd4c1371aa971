/*
 * Maps a stored DatabaseCredential to GraphQL, adding its provider enum and its provider-specific
 * details to the fields CredentialType builds from the repository.
 */
using GraphQL.Types;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Engine.Rdb;
using AlraLio.Providers.GraphQL.DataLoaders;
using AlraLio.Host.Services.Credentials.Types;

namespace AlraLio.Host.Services.Credentials.DatabaseCredentials.Types
{
    public class DatabaseCredentialType : CredentialType<DatabaseCredential>
    {
        public DatabaseCredentialType(
            IEntityLoader<DatabaseProviderCredential> databaseProviderLoader,
            IRepository<DatabaseCredential> repository)
            : base(repository)
        {

            this.Field<EnumerationGraphType<RdbProvider>>()
                .Name("Provider")
                .Resolve(x => x.Source.Provider);

            // The placeholder name given here is replaced by Name, so the field is exposed as
            // providerCredential. Details are fetched through the entity loader by
            // ProviderCredentialId, and the result is typed as the provider interface, so the
            // concrete Oracle or SQL Server type is chosen by their IsTypeOf checks.
            this.Field<DatabaseProviderCredentialType, DatabaseProviderCredential>("default")
                .Name("providerCredential")
                .ResolveAsync(x => databaseProviderLoader.LoadByIdAsync(x.Source.ProviderCredentialId));
        }
    }
}
