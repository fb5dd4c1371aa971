/*
 * Carries the fields an Oracle connection test needs, with both sysdba and pluggable database
 * logins; OracleTestMode picks which connection string gets built.
 */
namespace AlraLio.Domain.Credentials.Rdb.Inputs
{
    public class OracleConnectionTestInput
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
        /// Null here makes the tester use 30 seconds.
        /// </summary>
        public int? ConnectionTimeoutSeconds { get; set; }
    }
}
