namespace AlraLio.Dtos.Credentials.ConnectionTest
{
    /// <summary>
    /// SQL Server connection test run by an agent; the timeout is optional.
    /// </summary>
    public class AgentTestSqlServerConnectionInput
    {
        public string Server { get; set; }
        public string DatabaseName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the connection timeout in seconds.
        /// </summary>
        public int? ConnectionTimeoutSeconds { get; set; }
    }
}
