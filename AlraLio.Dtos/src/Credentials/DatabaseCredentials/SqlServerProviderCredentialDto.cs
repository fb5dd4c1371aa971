/*
 * SQL Server credential details: a database name and one username/password pair, beside the
 * inherited server.
 */
namespace AlraLio.Dtos.Credentials.DatabaseCredentials
{
    public class SqlServerProviderCredentialDto : DatabaseProviderCredentialDto
    {
        public string DatabaseName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
