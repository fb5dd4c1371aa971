/*
 * Oracle settings layered on the shared provider input: service and pluggable names plus SYSDBA
 * and pluggable-user credentials.
 */
namespace AlraLio.Engine.Rdb
{
    public interface IRdbOracleProviderConnectInput : IRdbProviderConnectInput
    {
        string ServiceName { get; set; }
        string PluggableName { get; set; }
        string SysdbaUsername { get; set; }
        string SysdbaPassword { get; set; }
        string PluggableUsername { get; set; }
        string PluggableUserPassword { get; set; }
    }
}
