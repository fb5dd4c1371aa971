/*
 * Defines the GraphQL input for a database credential by adding two nested provider objects to the
 * DisplayName and UserGroupPermissions fields that CredentialInput declares.
 */
using GraphQL.Builders;
using GraphQL.Types;
using AlraLio.Dtos.Credentials.DatabaseCredentials;
using AlraLio.Host.Services.Credentials.Inputs;

namespace AlraLio.Host.Services.Credentials.DatabaseCredentials.Inputs
{
    internal class DatabaseCredentialInput : CredentialInput<DatabaseCredentialDto>
    {
        public DatabaseCredentialInput()
        {
            // Neither provider field is non-null, so each mutation rejects the request itself when
            // its own provider object is absent.
            this.Field<OracleProviderCredentialInput>("OracleProviderCredential",
                "Credenciais do provedor Oracle");

            this.Field<SqlServerProviderCredentialInput>("SqlServerProviderCredential",
                "Credenciais do provedor SlqServer");
        }
    }
}
