/*
 * Handles user group modification events and, when the group has been soft deleted, settles every
 * server from GetServers on which the group held permissions. Permissions of the other groups
 * decide the outcome. If there are none, the server is removed through the servers repository. If
 * none of them is an owner, all of them are made owners. Otherwise the deleted group's entry is
 * just removed. Edits use the server manager, and the deleted group's permission rows are then
 * removed from their own repository.
 */
using System;
using System.Linq;

using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Events;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Servers.Builders;
using AlraLio.Domain.Servers.Entities;

namespace AlraLio.Domain.Identity.Events
{
    public partial class OnUserGroupDeletedDeleteServers
        : IEventHandler<EntityModified<UserGroup>>
    {
        private readonly IRepository<ServerUserGroupPermissions> _permissions;
        private readonly IRepository<Server> _servers;
        private readonly IManager<Server, ServerBuilder> _serversManager;

        public OnUserGroupDeletedDeleteServers(
            IRepository<ServerUserGroupPermissions> permissions,
            IRepository<Server> servers,
            IManager<Server, ServerBuilder> serversManager)
        {
            _permissions = permissions ?? throw new ArgumentNullException(nameof(permissions));
            _servers = servers ?? throw new ArgumentNullException(nameof(servers));
            _serversManager = serversManager ?? throw new ArgumentNullException(nameof(serversManager));
        }

        public void Execute(EntityModified<UserGroup> args)
        {
            if (args.Entity.DeletedAt.HasValue)
            {
                long userGroupId = args.Entity.Id;
                // The servers are collected into an array before any edit or removal in the loop.
                Server[] servers = GetServers(userGroupId);

                foreach (Server server in servers)
                {
                    // Keeps only the other groups' entries. An empty result means no other group
                    // can reach the server.
                    ServerUserGroupPermissions[] permissions = server.UserGroupPermissions.Where(x => x.UserGroupId != userGroupId).ToArray();

                    if (HasntAnyUserGroupPermission(permissions))
                        DeleteServer(server);

                    else
                    {
                        // Ownership needs all three flags on one entry. For example, another group
                        // with CanModify and CanDelete but not CanManagePermissions does not
                        // count, so it would be promoted.
                        if (HasntAnyOwnerUserGroup(permissions))
                            SetOthersUserGroupAsOwner(server, userGroupId, permissions);

                        else
                            RemoveUserGroupPermission(server, userGroupId);

                        // Applies in both edit branches, deleting rows matching this group and
                        // this server id. It is skipped when the server was deleted.
                        _permissions.Remove(x => x.UserGroupId == userGroupId && x.ServerId == server.Id);
                    }
                }
            }
        }
        /// <summary>
        /// Inside a single Edit, the deleted group's permissions are removed and then each
        /// remaining group is given AsOwner through AddOrUpdateUserGroupPermissions.
        /// </summary>
        private void SetOthersUserGroupAsOwner(Server server, long userGroupIdToRemove, System.Collections.Generic.IEnumerable<ServerUserGroupPermissions> permissions)
        {
            _serversManager.Edit(server.Id, x =>
            {
                x.RemoveUserGroupPermissions(userGroupIdToRemove);

                foreach (var permission in permissions)
                    x.AddOrUpdateUserGroupPermissions(permission.UserGroupId, y => { y.AsOwner(); });
            });
        }
        private void RemoveUserGroupPermission(Server server, long userGroupId)
        {
            _serversManager.Edit(server.Id, x =>
            {
                x.RemoveUserGroupPermissions(userGroupId);
            });
        }
        /// <summary>
        /// Removes through the injected servers repository rather than through the manager.
        /// </summary>
        private void DeleteServer(Server server)
        {
            _servers.Remove(server);
        }
        private static bool HasntAnyOwnerUserGroup(System.Collections.Generic.IEnumerable<ServerUserGroupPermissions> permissions)
        {
            return !permissions.Any(x => x.IsOwner());
        }
        private static bool HasntAnyUserGroupPermission(System.Collections.Generic.IEnumerable<ServerUserGroupPermissions> permissions)
        {
            return !permissions.Any();
        }
    }
}
