// Stand-in for the Hangfire.LiteDB package (not served here): only UseLiteDbStorage, which
// AlraLio.Providers.Hangfire.LiteDB calls. Hands on to Hangfire.Storage.SQLite: jobs are kept in the
// file the connection string names (a path), so they outlive the process, and the workers poll it.
using Hangfire.Storage.SQLite;

namespace Hangfire.LiteDB
{
    public static class LiteDbStorageExtensions
    {
        public static IGlobalConfiguration<SQLiteStorage> UseLiteDbStorage(this IGlobalConfiguration configuration, string connectionString)
        {
            return configuration.UseSQLiteStorage(connectionString);
        }
    }
}
