/*
 * Binds credential user-group permission entities to the shared permissions GraphQL type and
 * passes the user-group loader to its base.
 */
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Credentials.Types {
    class CredentialUserGroupPermissionsType : EntityUserGroupPermissionsType<CredentialUserGroupPermissions> {
        public CredentialUserGroupPermissionsType(IEntityLoader<UserGroup> userGroups) : base(userGroups) {
        }
    }
}
