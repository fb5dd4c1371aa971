// Stand-in for the Hangfire.LiteDB package (not served here): only UseLiteDbStorage, which
// 036_AlraLioProvidersHangfireLiteDB calls. Jobs are kept by Hangfire.InMemory's storage, so the
// LiteDB connection string (a file path) is not opened and jobs do not outlive the process.
using Hangfire.InMemory;

namespace Hangfire.LiteDB
{
    public static class LiteDbStorageExtensions
    {
        public static IGlobalConfiguration<InMemoryStorage> UseLiteDbStorage(this IGlobalConfiguration configuration, string connectionString)
        {
            return configuration.UseInMemoryStorage();
        }
    }
}
