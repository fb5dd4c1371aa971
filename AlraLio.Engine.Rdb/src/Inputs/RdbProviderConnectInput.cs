/*
 * Abstract base for the shared settings; Provider is never set here, so it stays SqlServer (0)
 * unless the caller assigns it.
 */
namespace AlraLio.Engine.Rdb.Inputs
{
    public abstract class RdbProviderConnectInput : IRdbProviderConnectInput
    {
        public RdbProvider Provider { get; set; }
        public string Server { get; set; }
        public int? ConnectionTimeoutSeconds { get; set; }
    }
}
