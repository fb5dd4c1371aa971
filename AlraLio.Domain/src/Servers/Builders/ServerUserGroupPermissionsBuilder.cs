/*
 * Builds the per-group permissions of a server on top of the generic user-group permission
 * builder, and lets the server be attached by entity or by id. Its validations check the related
 * server and the related user group.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Validations;
using AlraLio.Domain.Servers.Entities;
using AlraLio.Domain.Servers.Validations;

namespace AlraLio.Domain.Servers.Builders
{
    public class ServerUserGroupPermissionsBuilder : EntityUserGroupPermissionsBuilder<ServerUserGroupPermissions>
    {
        /// <summary>
        /// A new collection is built on every read of this property.
        /// </summary>
        protected override ValidationCollection<ServerUserGroupPermissions> Validations =>
            new()
            {
                Types = new[] {
                    typeof(ServerRelatedValidation<ServerUserGroupPermissions>),
                    typeof(UserGroupRelatedValidation<ServerUserGroupPermissions>),
                }
            };
        public ServerUserGroupPermissionsBuilder(IEntityBuilderServices<ServerUserGroupPermissions> services) : base(services)
        {
        }

        public ServerUserGroupPermissionsBuilder SetServer(Server server)
        {
            Instance.Server = server;
            // Setting the navigation and then the id keeps the two in agreement; a null server is
            // assigned and then throws NullReferenceException at server.Id.
            return SetServerId(server.Id);
        }

        public ServerUserGroupPermissionsBuilder SetServerId(long serverId)
        {
            Instance.ServerId = serverId;
            return this;
        }

        public override EntityUserGroupPermissionsBuilder<ServerUserGroupPermissions> WithEntityId(long entityId) => SetServerId(entityId);
    }
}
