/*
 * Optional link to a database credential; the nullable id lets an entity have no credential at
 * all.
 */
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Contracts
{
    public interface IMayHaveDatabaseCredentialRelated
    {
        DatabaseCredential DatabaseCredential { get; set; }
        long? DatabaseCredentialId { get; set; }
    }
}
