/*
 * Oracle credential details on top of the inherited Id and Server: a service name, a pluggable
 * name, and separate Sysdba and pluggable-user login pairs.
 */
namespace AlraLio.Dtos.Credentials.DatabaseCredentials
{
    public class OracleProviderCredentialDto : DatabaseProviderCredentialDto
    {
        public string ServiceName { get; set; }
        public string PluggableName { get; set; } 

        public string SysdbaUsername { get; set; }
        public string SysdbaPassword { get; set; }
        public string PluggableUsername { get; set; }
        public string PluggableUserPassword { get; set; }
    }
}
