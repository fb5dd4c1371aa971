/*
 * Minimal connect input: a provider plus a raw connection string, which SqlServerManager hands
 * straight to SqlConnection.
 */
namespace AlraLio.Engine.Rdb
{
    public interface IRdbConnectInput
    {
        RdbProvider Provider { get; set; }
        string ConnectionString { get; set; }
    }
}
