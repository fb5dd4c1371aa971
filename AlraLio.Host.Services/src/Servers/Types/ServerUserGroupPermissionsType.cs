/*
 * Output type for a server's group permission entry; it only supplies the user group loader to the
 * shared base type.
 */
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Servers.Entities;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Servers.Types
{
    internal class ServerUserGroupPermissionsType : EntityUserGroupPermissionsType<ServerUserGroupPermissions>
    {
        public ServerUserGroupPermissionsType(IEntityLoader<UserGroup> userGroups)
            : base(userGroups)
        {
        }
    }
}
