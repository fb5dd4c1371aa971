/*
 * Manages RDB connection resources built from database credentials. One method adds such a
 * resource to an activity context for a named database, one builds a resource from a credential
 * without a context, and one reads the connection back from a context.
 */
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Rdb;

namespace AlraLio.Domain.Activities.Rdb.Services
{
    public interface IRdbDatabaseCredentialResourceManager
    {
        void AddDatabaseConnectionResourceFromDatabaseCredential(
            IActivityContext context,
            DatabaseCredential databaseCredential,
            string databaseName);

        IRdbDatabaseConnectionResource GetDatabaseConnectionResourceFromDatabaseCredential(
            DatabaseCredential databaseCredential);

        IRdbDatabaseConnectionResource GetDatabaseConnectionFromContext(IActivityContext context);
    }
}
