/*
 * Oracle connection-test request exposed through ICredentialTestParameters. Compared with
 * AgentTestOracleConnectionInput it adds ServerName but has no OracleTestMode or connection
 * timeout, so neither value can be taken from it.
 */
namespace AlraLio.Dtos.Credentials.ConnectionTest
{
    public class TestOracleConnectionInput : ICredentialTestParameters
    {
        public string ServerName { get; set; }
        public string Server { get; set; }
        public string ServiceName { get; set; }
        public string PluggableName { get; set; }
        public string SysdbaUsername { get; set; }
        public string SysdbaPassword { get; set; }
        public string PluggableUsername { get; set; }
        public string PluggableUserPassword { get; set; }
    }
}
