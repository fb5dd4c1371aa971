/*
 * Declares the GraphQL query for database credentials by closing the generic CredentialQuery over
 * DatabaseCredential and DatabaseCredentialType. The class adds no members, so any resolving or
 * permission checks come from the base, which receives the access-control and auth-context
 * services injected here.
 */
using GraphQL.Builders;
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
using AlraLio.Host.Services.Credentials.Inputs;
using AlraLio.Host.Services.Credentials.Types;

namespace AlraLio.Host.Services.Credentials.DatabaseCredentials
{
    /// <summary>
    /// The attribute carries the query name "databaseCredential"; the two provider mutations
    /// register under different names but reuse the same description.
    /// </summary>
    [CredentialQueryMeta("databaseCredential", "Credenciais de banco")]
    internal class DatabaseCredentialQuery : CredentialQuery<DatabaseCredential, DatabaseCredentialType>
    {
        /// <summary>
        /// Both dependencies are passed through unchanged; AddDatabaseCredentialsModule registers
        /// this class as a singleton, so they are resolved once.
        /// </summary>
        public DatabaseCredentialQuery(IEntityAccessControl<Credential, CredentialUserGroupPermissions> accessControl, IAuthContextAccessor authContextAccessor)
            : base(accessControl, authContextAccessor)
        {
        }
    }
}
