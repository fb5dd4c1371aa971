/*
 * Links one user group's permissions to a server and exposes ServerId as the generic EntityId; the
 * internal constructor takes a preassigned id, as ServerBuilder does.
 */
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Servers.Contracts;

namespace AlraLio.Domain.Servers.Entities
{
    public class ServerUserGroupPermissions : EntityUserGroupPermissions, IServerRelated
    {
        public long ServerId { get; set; }

        public virtual Server Server { get; set; }

        public override long EntityId => ServerId;

        public ServerUserGroupPermissions() { }
        internal ServerUserGroupPermissions(long id) : base(id) { }
    }
}
