/*
 * Exposes a SqlServerProviderCredential as a GraphQL object implementing the provider-credential
 * interface, reading each field directly from the entity.
 */
using GraphQL.Types;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Host.Services.Attributes;

namespace AlraLio.Host.Services.Credentials.DatabaseCredentials.Types
{
    [ImplementsGraphQlInterface]
    public sealed class SqlServerProviderCredentialType : ObjectGraphType<SqlServerProviderCredential>
    {
        public SqlServerProviderCredentialType()
        {
            Field<StringGraphType>()
                .Name("Server")
                .Resolve(x => x.Source.Server);

            Field<StringGraphType>()
                .Name("Database")
                .Resolve(x => x.Source.Database);

            Field<StringGraphType>()
                .Name("Username")
                .Resolve(x => x.Source.Username);

            Field<StringGraphType>()
                .Name("Password")
                .Resolve(x => x.Source.Password);

            // AuthenticationMethod is published as a GraphQL enum built from
            // SqlAuthenticationMethod, so clients see its member names rather than numeric values.
            Field<EnumerationGraphType<SqlAuthenticationMethod>>()
                .Name("AuthenticationMethod")
                .Resolve(x => x.Source.AuthenticationMethod);

            // IsTypeOf matches only SqlServerProviderCredential instances, which is how a
            // providerCredential interface value is resolved to this type instead of the Oracle
            // one.
            Interface<DatabaseProviderCredentialType>();
            IsTypeOf = obj => obj is SqlServerProviderCredential;
        }
    }
}
