/*
 * Describes the Oracle connection details a client submits inside DatabaseCredentialInput; GraphQL
 * input validation rejects an Oracle object lacking any non-null field before a mutation runs.
 */
using GraphQL.Builders;
using GraphQL.Types;
using AlraLio.Dtos.Credentials.DatabaseCredentials;
using AlraLio.Host.Services.Credentials.Inputs;
using AlraLio.Host.Services.Identity.Inputs;

namespace AlraLio.Host.Services.Credentials.DatabaseCredentials.Inputs
{
    internal class OracleProviderCredentialInput : InputObjectGraphType<OracleProviderCredentialDto>
    {
        public OracleProviderCredentialInput()
        {
            this.Field<NonNullGraphType<StringGraphType>>
                ("Server", "Servidor/Host");

            // ServiceName and PluggableName are the only optional fields, so either may arrive as
            // null in OracleProviderCredentialDto.
            this.Field<StringGraphType>
                ("ServiceName", "Nome do serviço");

            this.Field<StringGraphType>
                ("PluggableName", "Nome do container");

            // The SYSDBA and pluggable-user credentials are all required, so a partial Oracle
            // object fails at the schema level; the mutation's own check only covers the whole
            // object being null.
            this.Field<NonNullGraphType<StringGraphType>>
                ("SysdbaUsername", "Usuário SYSDBA");

            this.Field<NonNullGraphType<StringGraphType>>
                ("SysdbaPassword", "Senha SYSDBA");

            this.Field<NonNullGraphType<StringGraphType>>
                ("PluggableUsername", "Usuário do data-root");

            this.Field<NonNullGraphType<StringGraphType>>
                ("PluggableUserPassword", "Senha do usuário data-root");
        }
    }
}
