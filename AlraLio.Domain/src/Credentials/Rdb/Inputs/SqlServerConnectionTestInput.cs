/*
 * Carries the fields for a SQL Server connection test; InstanceName and DatabaseName may be blank,
 * and a null timeout becomes 30 seconds.
 */
namespace AlraLio.Domain.Credentials.Rdb.Inputs
{
    public class SqlServerConnectionTestInput
    {
        public string ServerName { get; set; }
        public string InstanceName { get; set; }
        public string DatabaseName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int? ConnectionTimeoutSeconds { get; set; }
    }
}
