/*
 * Exposes an OracleProviderCredential as a GraphQL object implementing the provider-credential
 * interface. Each field reads the matching property straight from the entity, including the SYSDBA
 * and pluggable-user passwords.
 */
using GraphQL.Types;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Host.Services.Attributes;

namespace AlraLio.Host.Services.Credentials.DatabaseCredentials.Types
{
    /// <summary>
    /// Both concrete provider types carry this attribute alongside their Interface call.
    /// </summary>
    [ImplementsGraphQlInterface]
    public sealed class OracleProviderCredentialType : ObjectGraphType<OracleProviderCredential>
    {
        public OracleProviderCredentialType()
        {
            // Server is defined here as well, because this type implements the interface that
            // declares it.
            Field<StringGraphType>()
                .Name("Server")
                .Resolve(x => x.Source.Server);

            Field<StringGraphType>()
                .Name("ServiceName")
                .Resolve(x => x.Source.ServiceName);

            Field<StringGraphType>()
                .Name("PluggableName")
                .Resolve(x => x.Source.PluggableName);

            Field<StringGraphType>()
                .Name("SysdbaUsername")
                .Resolve(x => x.Source.SysdbaUsername);

            Field<StringGraphType>()
                .Name("SysdbaPassword")
                .Resolve(x => x.Source.SysdbaPassword);

            Field<StringGraphType>()
                .Name("PluggableUsername")
                .Resolve(x => x.Source.PluggableUsername);

            Field<StringGraphType>()
                .Name("PluggableUserPassword")
                .Resolve(x => x.Source.PluggableUserPassword);

            // Interface links this type to DatabaseProviderCredentialType, and IsTypeOf lets the
            // schema select it when providerCredential returns an OracleProviderCredential; any
            // other object is left for the SQL Server type to match.
            Interface<DatabaseProviderCredentialType>();
            IsTypeOf = obj => obj is OracleProviderCredential;
        }
    }
}
