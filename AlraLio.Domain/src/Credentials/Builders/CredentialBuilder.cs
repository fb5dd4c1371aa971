/*
 * Provides the shared fluent builder for every credential type. Its constructor adds a validation
 * type, and its methods edit the credential's per-user-group permission list in place. Each
 * permission method first makes sure the list exists, by loading it from the repository or by
 * creating an empty one, so later edits never meet null.
 */
namespace AlraLio.Domain.Credentials.Builders
{
    using System;
    using System.Linq;
    using Core.Domain.Builders;
    using Entities;
    using AlraLio.Domain.Credentials.Repositories;
    using Validations;

    public abstract class CredentialBuilder<T> : EntityBuilder<T>
        , ICredentialBuilder<T> where T : Credential, new()
    {
        protected CredentialBuilder(IEntityBuilderServices<T> services)
            : base(services)
        {
            // Registers the credential validation that checks group permissions for every derived
            // builder.
            Validations.AddType<CredentialShouldHaveOneGroupAllowedToChangePermissionsValidation<T>>();
        }

        public ICredentialBuilder<T> WithDisplayName(string displayName)
        {
            this.Instance.DisplayName = displayName;
            return this;
        }

        //Group Permissions
        public ICredentialBuilder<T> AddOrUpdateUserGroupPermissions(long userGroupId,
            Action<CredentialUserGroupPermissions> setter)
        {
            // Looks up an entry by group id. Only the first match is changed, so at most one entry
            // per group is created here.
            EnsureUserGroupPermissionsAreLoadedAndNotNull();
            var existing =
                Instance.UserGroupPermissions
                    .FirstOrDefault(x => x.UserGroupId == userGroupId);
            if (existing == null)
            {
                // A new entry gets its id from IdentityGen and is linked to the credential both by
                // navigation property and by CredentialId.
                existing = new CredentialUserGroupPermissions(_services.IdentityGen.Next())
                {
                    Credential = Instance,
                    CredentialId = Instance.Id,
                    UserGroupId = userGroupId
                };
                Instance.UserGroupPermissions.Add(existing);
            }
            // The setter runs on both new and existing entries, so one call can create or update
            // an entry.
            setter(existing);
            return this;
        }

        public ICredentialBuilder<T> AddOwnerUserGroupPermissions(long userGroupId)
        {
            // An owner entry is granted delete, permission management and modify rights together.
            return AddOrUpdateUserGroupPermissions(userGroupId, a =>
            {
                a.CanDelete = true;
                a.CanManagePermissions = true;
                a.CanModify = true;
            });
        }

        public ICredentialBuilder<T> RemoveUserGroupPermissions(Func<CredentialUserGroupPermissions, bool> predicate)
        {
            EnsureUserGroupPermissionsAreLoadedAndNotNull();
            // ToList copies the matches first, so items are removed from UserGroupPermissions
            // without changing it while it is being enumerated.
            Instance.UserGroupPermissions.Where(predicate).ToList()
                .ForEach(item => { Instance.UserGroupPermissions.Remove(item); });
            return this;
        }

        public ICredentialBuilder<T> CleanUserGroupPermissions()
        {
            EnsureUserGroupPermissionsAreLoadedAndNotNull();
            // Clears the list item by item from a copy, for the same reason as in
            // RemoveUserGroupPermissions.
            Instance.UserGroupPermissions.ToList()
                .ForEach(item => { Instance.UserGroupPermissions.Remove(item); });
            return this;
        }

        private void EnsureUserGroupPermissionsAreLoadedAndNotNull()
        {
            // Works in three steps: keep a list that is already set, otherwise try the repository
            // load, and only when that leaves it null assign a new empty list.
            if (Instance.UserGroupPermissions != null) return;
            _services.Repository.LoadUserGroupPermissions(Instance);
            if (Instance.UserGroupPermissions != null) return;
            Instance.UserGroupPermissions = new System.Collections.Generic.List<CredentialUserGroupPermissions>();
        }
    }
}
