/*
 * Binds the generic EntityUserGroupPermissionsType to ScheduleUserGroupPermissions and forwards
 * the user-group loader to it, adding no fields of its own.
 */
using GraphQL.Types;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.Host.Services.Schedules.DataLoader;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Schedules.Types
{
    internal class ScheduleUserGroupPermissionsType : EntityUserGroupPermissionsType<ScheduleUserGroupPermissions>
    {
        public ScheduleUserGroupPermissionsType(IEntityLoader<UserGroup> userGroups)
            : base(userGroups)
        {
        }
    }
}
