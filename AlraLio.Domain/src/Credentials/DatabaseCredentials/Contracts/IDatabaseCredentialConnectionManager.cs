/*
 * Offers the same credential-to-connection operations as ICredentialProviderManager but without a
 * Provider property. It covers server and database connection strings, the database name, and
 * connection resources for the credential's own database or a named one.
 */
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Engine.Rdb;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Contracts
{
    public interface IDatabaseCredentialConnectionManager
    {
        IRdbDatabaseConnectionResource GetDatabaseConnectionResource(DatabaseCredential credential);
        IRdbDatabaseConnectionResource GetDatabaseConnectionResource(DatabaseCredential credential, string databaseName);
        string GetDatabaseName(DatabaseCredential credential);
        string GetServerConnectionString(DatabaseCredential credential);
        string GetDatabaseConnectionString(DatabaseCredential credential);
    }
}
