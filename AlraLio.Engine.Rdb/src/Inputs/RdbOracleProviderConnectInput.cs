/*
 * Plain Oracle settings bag; Provider, Server and timeout come from the base class, and nothing
 * here sets Provider to Oracle, so the caller must.
 */
namespace AlraLio.Engine.Rdb.Inputs
{
    public class RdbOracleProviderConnectInput : RdbProviderConnectInput, IRdbOracleProviderConnectInput
    {
        public string ServiceName { get; set; }
        public string PluggableName { get; set; }
        public string SysdbaUsername { get; set; }
        public string SysdbaPassword { get; set; }
        public string PluggableUsername { get; set; }
        public string PluggableUserPassword { get; set; }
    }
}
