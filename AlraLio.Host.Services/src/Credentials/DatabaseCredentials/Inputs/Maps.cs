/*
 * Defines the GraphQL input types for database credentials and the SQL Server output type. The
 * credential input adds a provider enum and one optional nested input per provider. Each provider
 * input inherits a required Server field from a shared abstract base and adds its own fields, most
 * of them required. On output, the SQL Server type returns the stored server, database name, user
 * and password, and joins the database provider interface, using a type check so the interface can
 * resolve entities of that class to it.
 */
using GraphQL.Types;
using GraphQL.Utilities;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Dtos.Credentials.DatabaseCredentials;
using AlraLio.Host.Services.Attributes;
using AlraLio.Host.Services.Credentials.Inputs;
using AlraLio.Host.Services.Credentials.DatabaseCredentials.Inputs;
using AlraLio.Host.Services.Credentials.DatabaseCredentials.Types;

namespace AlraLio.Host.Services.Credentials.DatabaseCredentials.Inputs
{
    class DatabaseCredentialInput : CredentialInput<DatabaseCredentialDto>
    {
        public DatabaseCredentialInput()
        {
            // These field names are string literals, while the provider inputs take theirs from
            // nameof, so renaming a DTO property updates those but not these.
            Field<EnumerationGraphType<Engine.Rdb.RdbProvider>>("Provider", "Provedor de banco de dados utilizado para a conexão");
            Field<OracleProviderCredentialInput>("OracleProviderCredential", "Credenciais do provedor de banco de dados Oracle");
            Field<SqlServerProviderCredentialInput>("SqlServerProviderCredential", "Credenciais do provedor de banco de dados Sql Server");
        }
    }

    abstract class DatabaseProviderCredentialInput<T> : InputObjectGraphType<T>
        where T : DatabaseProviderCredentialDto
    {
        protected DatabaseProviderCredentialInput()
        {
            // The assignment inside the call also sets this input type's own Description, and
            // since derived constructors run afterwards, it ends up as the last description a
            // subclass assigns.
            Field<NonNullGraphType<StringGraphType>>("Server", Description = "Servidor");
        }
    }

    class OracleProviderCredentialInput : DatabaseProviderCredentialInput<OracleProviderCredentialDto>
    {
        public OracleProviderCredentialInput()
        {
            // Only the pluggable name is optional here; the service name and both the Sysdba and
            // the pluggable user name and password pairs are required.
            Field<StringGraphType>(nameof(OracleProviderCredentialDto.PluggableName), Description = "Nome do pluggable");
            Field<NonNullGraphType<StringGraphType>>(nameof(OracleProviderCredentialDto.ServiceName), Description = "Nome do Serviço");
            Field<NonNullGraphType<StringGraphType>>(nameof(OracleProviderCredentialDto.SysdbaUsername), Description = "Nome do usuário Sysdba");
            Field<NonNullGraphType<StringGraphType>>(nameof(OracleProviderCredentialDto.SysdbaPassword), Description = "Senha do usuário Sysdba");
            Field<NonNullGraphType<StringGraphType>>(nameof(OracleProviderCredentialDto.PluggableUsername), Description = "Nome do usuário de conexão do pluggable");
            Field<NonNullGraphType<StringGraphType>>(nameof(OracleProviderCredentialDto.PluggableUserPassword), Description = "Senha do usuário de conexão do pluggable");
        }
    }

    class SqlServerProviderCredentialInput : DatabaseProviderCredentialInput<SqlServerProviderCredentialDto>
    {
        public SqlServerProviderCredentialInput()
        {
            // The database name is optional, while the user name and password are required
            // alongside the inherited Server.
            Field<StringGraphType>(nameof(SqlServerProviderCredentialDto.DatabaseName), Description = "Nome do banco de dados");
            Field<NonNullGraphType<StringGraphType>>(nameof(SqlServerProviderCredentialDto.Username), Description = "Nome do usuário de conexão do banco de dados");
            Field<NonNullGraphType<StringGraphType>>(nameof(SqlServerProviderCredentialDto.Password), Description = "Senha do usuário de conexão do banco de dados");
        }
    }
}

namespace AlraLio.Host.Services.Credentials.DatabaseCredentials.Types
{
    [ImplementsGraphQlInterface]
    sealed class SqlServerProviderCredentialType : ObjectGraphType<SqlServerProviderCredential>
    {
        public SqlServerProviderCredentialType()
        {
            Field<StringGraphType>().Name(nameof(SqlServerProviderCredential.Server))
                .Resolve(x => x.Source.Server);
            Field<StringGraphType>().Name(nameof(SqlServerProviderCredential.DatabaseName))
                .Resolve(x => x.Source.DatabaseName);
            Field<StringGraphType>().Name(nameof(SqlServerProviderCredential.Username))
                .Resolve(x => x.Source.Username);
            Field<StringGraphType>().Name(nameof(SqlServerProviderCredential.Password))
                .Resolve(x => x.Source.Password);

            Interface<DatabaseProviderCredentialType>();
            // Without this check the interface could not tell which concrete type a resolved
            // credential object belongs to.
            IsTypeOf = obj => obj is SqlServerProviderCredential;
        }
    }
}
