/*
 * Exposes playback log user-group permission entries in GraphQL by reusing the generic entity
 * permissions type, passing the user group loader to its base.
 */
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Playback.Types
{
    class PlaybackLogUserGroupPermissionType
        : EntityUserGroupPermissionsType<PlaybackLogUserGroupPermissions>
    {
        public PlaybackLogUserGroupPermissionType(IEntityLoader<UserGroup> userGroups) : base(userGroups)
        {
        }
    }
}
