/*
 * Pairs a Provider tag with one provider-specific credential; DatabaseCredentialBuilder sets both
 * together and copies the child's Id into ProviderCredentialId.
 */
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Engine.Rdb;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Entities
{
    public class DatabaseCredential : Credential
    {
        public RdbProvider Provider { get; set; }

        public long ProviderCredentialId { get; set; }
        public DatabaseProviderCredential ProviderCredential { get; set; }        
    }
}
