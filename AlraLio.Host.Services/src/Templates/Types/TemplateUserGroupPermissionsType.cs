/*
 * Binds template user-group permissions to the shared entity user-group permissions GraphQL type,
 * passing the user-group loader unchanged to its base.
 */
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Templates.Types
{
    class TemplateUserGroupPermissionsType : EntityUserGroupPermissionsType<TemplateUserGroupPermissions>
    {
        public TemplateUserGroupPermissionsType(IEntityLoader<UserGroup> userGroups)
            : base(userGroups)
        {
        }
    }
}
