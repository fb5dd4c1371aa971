/*
 * Per-provider contract that turns a DatabaseCredential into server-level and database-level
 * connection strings, a database name and connection resources. The Provider property tells which
 * RdbProvider an implementation serves, and one resource overload takes an explicit database name.
 */
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Engine.Rdb;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Contracts
{
    public interface ICredentialProviderManager
    {
        RdbProvider Provider { get; }
        string GetServerConnectionString(DatabaseCredential credential);
        string GetDatabaseConnectionString(DatabaseCredential credential);
        IRdbDatabaseConnectionResource GetDatabaseConnectionResource(DatabaseCredential credential);
        IRdbDatabaseConnectionResource GetDatabaseConnectionResource(DatabaseCredential credential, string databaseName);
        string GetDatabaseName(DatabaseCredential credential);
    }
}
