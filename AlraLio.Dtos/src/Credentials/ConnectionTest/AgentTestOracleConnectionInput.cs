/*
 * Oracle connection-test parameters with no server name of their own. They hold a server and
 * service name, a pluggable name, separate Sysdba and pluggable-user username/password pairs, the
 * test mode, and an optional timeout in seconds.
 */
namespace AlraLio.Dtos.Credentials.ConnectionTest
{
    public class AgentTestOracleConnectionInput
    {
        public string Server { get; set; }
        public string ServiceName { get; set; }
        public string PluggableName { get; set; }
        public string SysdbaUsername { get; set; }
        public string SysdbaPassword { get; set; }
        public string PluggableUsername { get; set; }
        public string PluggableUserPassword { get; set; }
        public OracleTestMode OracleTestMode { get; set; }

        /// <summary>
        /// Gets or sets the connection timeout in seconds.
        /// </summary>
        public int? ConnectionTimeoutSeconds { get; set; }
    }
}
