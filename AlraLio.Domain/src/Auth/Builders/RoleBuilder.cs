/*
 * Builds or edits Role entities, adding permission names to a role's list without duplicates.
 */
using System;
using System.Linq;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Auth.Entities;
using AlraLio.Domain.Auth.Services;


namespace AlraLio.Domain.Auth.Builders
{
    public class RoleBuilder : EntityBuilder<Role>
    {
        private readonly IPermissionManager _permissions;

        public RoleBuilder(IEntityBuilderServices<Role> services, IPermissionManager permissions) : base(services)
        {
            _permissions = permissions ?? throw new ArgumentNullException(nameof(permissions));
        }

        public RoleBuilder WithDisplayName(string displayName)
        {
            Instance.DisplayName = displayName;
            return this;
        }

        /// <summary>
        /// Creates the list if it is null and skips names already present. Example: adding
        /// "users:edit" twice leaves one entry, but the comparison is case-sensitive, so
        /// "Users:Edit" would become a second entry.
        /// </summary>
        public RoleBuilder AddPermission(string name)
        {
            // When the role is attached to the repository, Permissions is flagged as modified so
            // the change to the collection is included when the role is saved.
            if (_services.Repository.Entry(Instance).IsAttached())
            {
                _services.Repository.Entry(Instance).Property(x => x.Permissions).IsModified = true;
            }

            if (Instance.Permissions is null)
            {
                Instance.Permissions = new System.Collections.Generic.List<string>();
            }

            if (!Instance.Permissions.Any(x => x == name))
            {
                Instance.Permissions.Add(name);
            }

            return this;
        }

    }
}
