/*
 * Lets an entity reference one credential by both its id and its navigation object.
 */
using AlraLio.Domain.Credentials.Entities;

namespace AlraLio.Domain.Credentials.Contracts
{
    public interface ICredentialRelated
    {
        long CredentialId { get; set; }
        Credential Credential { get; set; }
    }
}
