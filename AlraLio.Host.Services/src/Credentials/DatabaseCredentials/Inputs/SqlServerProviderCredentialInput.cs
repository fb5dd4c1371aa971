/*
 * Defines the GraphQL input object that clients use to send SQL Server connection credentials,
 * bound to SqlServerProviderCredentialDto.
 */
using GraphQL.Builders;
using GraphQL.Types;
using AlraLio.Dtos.Credentials.DatabaseCredentials;
using AlraLio.Host.Services.Credentials.Inputs;
using AlraLio.Host.Services.Identity.Inputs;

namespace AlraLio.Host.Services.Credentials.DatabaseCredentials.Inputs
{
    internal class SqlServerProviderCredentialInput : InputObjectGraphType<SqlServerProviderCredentialDto>
    {
        public SqlServerProviderCredentialInput()
        {
            // The host:port format in the description is only shown to clients; nothing here
            // validates it.
            this.Field<NonNullGraphType<StringGraphType>>
                ("Server", "Nome do servidor/host no formato {Servidor}:{Porta}");

            this.Field<NonNullGraphType<StringGraphType>>
                ("DatabaseName", "Nome da base de dados");

            // Username and Password are nullable, so requests may leave them out while the
            // non-null fields stay required.
            this.Field<StringGraphType>
                ("Username", "Nome do usuário da base de dados");

            this.Field<StringGraphType>
                ("Password", "Senha do usuário da base de dados");

            // The allowed values come from the SqlAuthenticationMethod members, so a member added
            // there becomes a valid input here.
            this.Field<NonNullGraphType<EnumerationGraphType<AlraLio.Domain.Credentials.DatabaseCredentials.Entities.SqlAuthenticationMethod>>>
                ("AuthenticationMethod", "Método de autenticação no SqlServer");
        }
    }
}
