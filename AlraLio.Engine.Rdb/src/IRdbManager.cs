/*
 * Per-provider contract for connecting, building connection strings and restoring backups;
 * SqlServerManager implements it for SQL Server only.
 */
using System.Threading;

namespace AlraLio.Engine.Rdb
{
    public interface IRdbManager
    {
        IRdbConnectionResource Connect(IRdbConnectInput input);
        IRdbDatabaseConnectionResource CreateDatabaseConnection(IRdbProviderConnectInput input);
        IRdbRestoredDatabaseResource Restore(IRdbRestoreInput input, CancellationToken cancellationToken);
        string GetServerConnectionString(IRdbProviderConnectInput input);
        string GetDatabaseConnectionString(IRdbProviderConnectInput input);
    }
}
