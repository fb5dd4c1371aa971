/*
 * Extends the database provider credential builder with SQL Server settings: database name, user
 * name and password. Each fluent setter writes straight to the instance being built and returns
 * the builder for chaining.
 */
namespace AlraLio.Domain.Credentials.DatabaseCredentials.Builders
{
    using Core.Domain.Builders;
    using Domain.Credentials.DatabaseCredentials.Contracts;
    using Domain.Credentials.DatabaseCredentials.Entities;

    public class SqlServerProviderCredentialBuilder
        : DatabaseProviderCredentialBuilder<SqlServerProviderCredential>, ISqlServerProviderCredentialBuilder
    {
        public SqlServerProviderCredentialBuilder(IEntityBuilderServices<SqlServerProviderCredential> services)
            : base(services)
        {
        }

        /// <summary>
        /// Values are assigned as given. None of these setters checks for null or empty.
        /// </summary>
        public ISqlServerProviderCredentialBuilder WithDatabaseName(string databaseName)
        {
            Instance.DatabaseName = databaseName;
            return this;
        }

        public ISqlServerProviderCredentialBuilder WithUsername(string username)
        {
            Instance.Username = username;
            return this;
        }

        public ISqlServerProviderCredentialBuilder WithPassword(string password)
        {
            // The password is stored unchanged on Instance. This builder applies no transformation
            // to it.
            Instance.Password = password;
            return this;
        }
    }
}
