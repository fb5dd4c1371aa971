namespace AlraLio.Dtos.Credentials.ConnectionTest
{
    /// <summary>
    /// Host-side SQL Server connection test that also names the agent server to use.
    /// </summary>
    public class TestSqlServerConnectionInput : ICredentialTestParameters
    {
        public string ServerName { get; set; }
        public string Server { get; set; }
        public string DatabaseName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
