/*
 * Handles create and update of database credentials for the SQL Server provider. The
 * CreateAndUpdateCredentialMutation base invokes BuildCredential with a DatabaseCredentialBuilder.
 * This override reads the shared DatabaseCredentialInput argument, insists on its
 * SqlServerProviderCredential part and passes it to WithSqlServerCredential. It mirrors the Oracle
 * mutation, so both accept the same input shape and each ignores the other provider's object.
 */
using GraphQL.Builders;
using GraphQL;
using GraphQL.Types;
using AlraLio.Core.Exceptions;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Credentials.DatabaseCredentials.Builders;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Dtos.Credentials.DatabaseCredentials;
using AlraLio.Host.Services.Credentials.Attributes;
using AlraLio.Host.Services.Credentials.DatabaseCredentials.Inputs;
using AlraLio.Host.Services.Credentials.DatabaseCredentials.Types;

namespace AlraLio.Host.Services.Credentials.DatabaseCredentials
{
    /// <summary>
    /// Registered under its own mutation name, sqlServerDatabaseCredential, while sharing the
    /// description used by the Oracle mutation and the database query.
    /// </summary>
    [CredentialMutationMeta("sqlServerDatabaseCredential", "Credenciais de banco")]
    internal class SqlServerDatabaseCredentialMutation :
        CreateAndUpdateCredentialMutation<DatabaseCredential, DatabaseCredentialBuilder, DatabaseCredentialType, DatabaseCredentialInput>
    {
        public SqlServerDatabaseCredentialMutation(
            Core.Domain.Services.IManager<DatabaseCredential, DatabaseCredentialBuilder> manager, 
            IEntityAccessControl<Credential, CredentialUserGroupPermissions> accessControl, 
            IAuthContextAccessor authAccessor)
            : base(manager, accessControl, authAccessor)
        {

        }

        protected override void BuildCredential(IResolveFieldContext<object> context, DatabaseCredentialBuilder builder)
        {
            var databaseCredentialDto = context.GetArgument<DatabaseCredentialDto>(CREDENTIAL_ARG);

            // Only checks that the whole SQL Server object is present; when it is missing, a
            // ValidationException is raised and the builder is never called.
            ThrowIfInvalidProviderCredential(databaseCredentialDto.SqlServerProviderCredential);

            builder.WithSqlServerCredential(databaseCredentialDto.SqlServerProviderCredential);
        }

        /// <summary>
        /// Unlike its Oracle counterpart this helper is an instance method, though it uses no
        /// instance state.
        /// </summary>
        private void ThrowIfInvalidProviderCredential(SqlServerProviderCredentialDto providerCredential)
        {
            if (providerCredential is null)
                throw new ValidationException("Credenciais do provedor inválidas");
        }
    }
}
