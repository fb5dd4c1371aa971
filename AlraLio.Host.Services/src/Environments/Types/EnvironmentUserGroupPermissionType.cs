/*
 * Binds the shared user-group permission output type to EnvironmentUserGroupPermissions. The
 * injected UserGroup loader is passed to the base, which defines all the fields.
 */
using AlraLio.Domain.Environments.Entities;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.Providers.GraphQL.DataLoaders;
using UserGroup = AlraLio.Domain.Identity.Entities.UserGroup;

namespace AlraLio.Host.Services.Environments.Types
{
    internal class EnvironmentUserGroupPermissionType : EntityUserGroupPermissionsType<EnvironmentUserGroupPermissions>
    {
        public EnvironmentUserGroupPermissionType(IEntityLoader<UserGroup> userGroups) 
            : base(userGroups)
        {

        }
    }
}
