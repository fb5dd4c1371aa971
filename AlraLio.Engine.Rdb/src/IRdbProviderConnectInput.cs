/*
 * Settings shared by every provider; when ConnectionTimeoutSeconds is null, SqlServerManager uses
 * 120 seconds.
 */
namespace AlraLio.Engine.Rdb
{
    public interface IRdbProviderConnectInput
    {
        RdbProvider Provider { get; set; }

        string Server { get; set; }
        int? ConnectionTimeoutSeconds { get; set; }
    }
}
