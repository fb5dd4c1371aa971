/*
 * Permission row tying a user group to one Credential; EntityId returns CredentialId, so code
 * working on the EntityUserGroupPermissions base can find the owning entity without knowing it is
 * a credential.
 */
using System.ComponentModel.DataAnnotations;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Credentials.Contracts;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Credentials.Entities
{
    public class CredentialUserGroupPermissions :
        EntityUserGroupPermissions,
        ICredentialRelated
    {
        public CredentialUserGroupPermissions() : base()
        {

        }

        internal CredentialUserGroupPermissions(long id) : base(id)
        {

        }

        public long CredentialId { get; set; }

        public virtual Credential Credential { get; set; }

        public override long EntityId => this.CredentialId;
    }
}
