/*
 * Assembles a DatabaseCredential from a provider-specific DTO by handing its fields to the
 * injected Oracle or SQL Server credential builder. Each With...Credential call first drops the
 * current provider credential, then sets the Provider tag and builds a new provider credential. It
 * finally copies that credential's Id into ProviderCredentialId. Because every call clears before
 * building, calling both methods leaves only the last provider's credential, with the matching
 * Provider value.
 */
using System;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Credentials.Builders;
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Domain.Credentials.DatabaseCredentials.Repositories;
using AlraLio.Domain.Environments.Repositories;
using AlraLio.Dtos.Credentials.DatabaseCredentials;
using AlraLio.Engine.Rdb;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Builders
{
    public class DatabaseCredentialBuilder
        : CredentialBuilder<DatabaseCredential>
    {
        private readonly ISqlServerProviderCredentialBuilder _sqlServerProviderCredentialBuilder;
        private readonly IOracleProviderCredentialBuilder _oracleProviderCredentialBuilder;

        /// <summary>
        /// Both provider builders are required up front, so a null one throws ArgumentNullException
        /// even if only the other provider is ever used.
        /// </summary>
        public DatabaseCredentialBuilder(IEntityBuilderServices<DatabaseCredential> services,
           ISqlServerProviderCredentialBuilder sqlServerProviderCredentialBuilder,
           IOracleProviderCredentialBuilder oracleProviderCredentialBuilder)
            : base(services)
        {
            _sqlServerProviderCredentialBuilder = sqlServerProviderCredentialBuilder
                ?? throw new ArgumentNullException(nameof(sqlServerProviderCredentialBuilder));
            _oracleProviderCredentialBuilder = oracleProviderCredentialBuilder
                ?? throw new ArgumentNullException(nameof(oracleProviderCredentialBuilder));
        }
        
        public DatabaseCredentialBuilder WithOracleCredential(OracleProviderCredentialDto oracleCredential)
        {
            EnsureDatabaseProviderCredentialIsCleared();

            // Provider and ProviderCredential are set together so the tag names the concrete type
            // stored, which code that casts ProviderCredential by provider relies on.
            Instance.Provider = RdbProvider.Oracle;
            // WithServer comes last in the chain because it returns the base builder interface,
            // from which the Oracle-specific setters are no longer reachable.
            Instance.ProviderCredential = _oracleProviderCredentialBuilder
                .WithServiceName(oracleCredential.ServiceName)
                .WithPluggableName(oracleCredential.PluggableName)
                .WithSysdbaUsername(oracleCredential.SysdbaUsername)
                .WithSysdbaPassword(oracleCredential.SysdbaPassword)
                .WithPluggableUsername(oracleCredential.PluggableUsername)
                .WithPluggableUserPassword(oracleCredential.PluggableUserPassword)
                .WithServer(oracleCredential.Server)                
                .Build();

            SetDatabaseCrendentialProvider(oracleCredential);
            return this;
        }

        public DatabaseCredentialBuilder WithSqlServerCredential(SqlServerProviderCredentialDto sqlServerCredential)
        {
            EnsureDatabaseProviderCredentialIsCleared();
            Instance.Provider = RdbProvider.SqlServer;
            Instance.ProviderCredential = _sqlServerProviderCredentialBuilder
                .WithDatabaseName(sqlServerCredential.DatabaseName)
                .WithUsername(sqlServerCredential.Username)
                .WithPassword(sqlServerCredential.Password)
                .WithServer(sqlServerCredential.Server)
                .Build();

            SetDatabaseCrendentialProvider(sqlServerCredential);
            return this;
        }

        /// <summary>
        /// When the entity is attached to the repository, the existing provider credential is
        /// loaded first, so the reference set to null is the loaded old value rather than an
        /// unloaded one. A new, unattached Instance skips the load.
        /// </summary>
        private void EnsureDatabaseProviderCredentialIsCleared()
        {
            if (_services.Repository.Entry(Instance).IsAttached())
            {
                _services.Repository.Entry(Instance)
                    .Reference(x => x.ProviderCredential).Load();
            }

            Instance.ProviderCredential = null;
        }

        /// <summary>
        /// Must run after ProviderCredential has been built. Called earlier, it would read the null
        /// left by EnsureDatabaseProviderCredentialIsCleared and throw NullReferenceException.
        /// </summary>
        private void SetDatabaseCrendentialProvider(Dtos.Credentials.DatabaseCredentials.DatabaseProviderCredentialDto databaseProviderCredential)
        {
            Instance.ProviderCredentialId = Instance.ProviderCredential.Id;
        }
    }

}
