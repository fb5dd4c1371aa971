/*
 * Declares the GraphQL interface shared by provider credentials, exposing only Server; the
 * concrete Oracle and SQL Server types attach to it and resolve the field themselves.
 */
using GraphQL.Types;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;

namespace AlraLio.Host.Services.Credentials.DatabaseCredentials.Types
{
    public class DatabaseProviderCredentialType : InterfaceGraphType<DatabaseProviderCredential>
    {
        public DatabaseProviderCredentialType()
        {
            Field<StringGraphType>()
                .Name("Server");
        }
    }
}
