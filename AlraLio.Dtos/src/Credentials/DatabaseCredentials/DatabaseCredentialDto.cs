/*
 * Database credential with a provider choice and one property for each provider's details, with
 * Oracle and SQL Server kept separate.
 */
namespace AlraLio.Dtos.Credentials.DatabaseCredentials
{
    public class DatabaseCredentialDto : CredentialDto
    {
        public RdbProviderDto Provider { get; set; }

        public OracleProviderCredentialDto OracleProviderCredential { get; set; }

        public SqlServerProviderCredentialDto SqlServerProviderCredential { get; set; }
    }
}
