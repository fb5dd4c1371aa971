/*
 * Adds SQL Server settings to the database credential builder: database name, username and
 * password. Each setter returns the SQL Server builder type, so calls chain without casting.
 */
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Contracts
{
    public interface ISqlServerProviderCredentialBuilder : IDatabaseProviderCredentialBuilder<SqlServerProviderCredential>
    {
        ISqlServerProviderCredentialBuilder WithDatabaseName(string databaseName);
        ISqlServerProviderCredentialBuilder WithPassword(string password);
        ISqlServerProviderCredentialBuilder WithUsername(string username);
    }
}
