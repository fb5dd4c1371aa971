/*
 * Builds an EnvironmentSettings through chained calls that each change the builder's Instance and
 * return the builder itself. Custom parameters are kept unique without regard to case, and a clash
 * throws BuildValidationException. Edits to user group permissions first ask the repository to
 * load the stored permissions when the entity is tracked, so removals and updates see the stored
 * entries. New permission entries take their id from the services' identity generator.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Environments.Entities; 
using AlraLio.Domain.Environments.Repositories;
using AlraLio.Domain.Environments.Validations;

namespace AlraLio.Domain.Environments.Builders
{
    public class EnvironmentBuilder : EntityBuilder<EnvironmentSettings>
    {
        /// <summary>
        /// Registers five validation types with the inherited Validations collection, in the order
        /// listed.
        /// </summary>
        public EnvironmentBuilder(IEntityBuilderServices<EnvironmentSettings> services) : base(services) 
        {
            Validations.AddType<EnvironmentShouldHaveOneGroupAllowedToChangePermissions>();
            Validations.AddType<EnvironmentWorkDirectoryValidations>();
            Validations.AddType<EnvironmentShouldNotHaveVersionCustomParameter>();
            Validations.AddType<EnvironmentShouldHaveValidDatabaseCredentialValidation>();
            Validations.AddType<EnvironmentCustomParametersValidation>();
        }

		public EnvironmentBuilder SetWorkDirectory(string workDirectory)
        {
            Instance.WorkDirectory = workDirectory;

			return this;
        }
		
        public EnvironmentBuilder SetDisplayName(string displayName)
        {
            Instance.DisplayName = displayName;

            return this;
        }

        /// <summary>
        /// Replaces Custom with a new empty dictionary instead of clearing the existing one, so a
        /// dictionary handed in earlier through the Custom setter is left untouched. The new
        /// dictionary uses the default case-sensitive comparer, which is why AddCustom checks keys
        /// case-insensitively itself.
        /// </summary>
        public EnvironmentBuilder ClearCustom()
        {
            Instance.Custom = new Dictionary<string, string>();

            return this;
        }

        public EnvironmentBuilder WithDatabaseCredentialId(long? databaseCredentialId)
        {
            Instance.DatabaseCredentialId = databaseCredentialId;
            return this;
        }

        /// <summary>
        /// A dictionary created by ClearCustom would accept both 'Path' and 'path', and an exact
        /// duplicate would surface as Dictionary's ArgumentException. The check here rejects both
        /// cases with a BuildValidationException.
        /// </summary>
        public EnvironmentBuilder AddCustom(string key, string value)
        {
            // Custom has a public setter and may be null, so it is replaced by an empty dictionary
            // before the lookup.
            if (Instance.Custom == null)
            {
                ClearCustom();
            }

            if (Instance.Custom.Keys.Any(existingKey => string.Equals(existingKey, key, System.StringComparison.InvariantCultureIgnoreCase)))
            {
                throw new BuildValidationException(new Core.Domain.Validation.ValidationResult(new Core.Domain.Validation.ValidationItem("Custom", false, $"A chave \'{key}\' já existe no ambiente. As chaves de parâmetros devem ser únicas.")));
            }

            Instance.Custom.Add(key, value);

            return this;
        }

        /// <summary>
        /// Checks the whole batch before adding anything: blank or whitespace keys, and keys
        /// repeated within the batch ignoring case, fail up front. A key that clashes with one
        /// already stored fails mid-loop, and the earlier items of the batch stay added.
        /// customValues is enumerated once for each check.
        /// </summary>
        public EnvironmentBuilder AddCustom(IEnumerable<KeyValuePair<string, string>> customValues)
        {
            if (Instance.Custom == null)
            {
                ClearCustom();
            }

            if (customValues.Any(x => string.IsNullOrWhiteSpace(x.Key)))
            {
                throw new BuildValidationException(new Core.Domain.Validation.ValidationResult(new Core.Domain.Validation.ValidationItem("Custom", false, $"As chaves de todos os parâmetros devem ser válidas")));
            }
            
            // Groups the incoming keys ignoring case; for ['A','a','B'] the group 'A' holds two
            // keys and is reported.
            var duplicatedKeys = customValues.Select(x => x.Key).GroupBy(key => key, System.StringComparer.OrdinalIgnoreCase).Where(g => g.Count() > 1);
            if (duplicatedKeys.Any())
            {
                // The message names the key of the first and of the last duplicated group. With
                // only one such group, as in ['A','a'], both names are 'A'.
                var validationKey = duplicatedKeys.First().Key;
                var duplicatedKey = duplicatedKeys.Last().Key;

                throw new BuildValidationException(new Core.Domain.Validation.ValidationResult(new Core.Domain.Validation.ValidationItem("Custom", false, $"Existem chaves duplicadas no conjunto de parâmetros: \'{validationKey}\' e \'{duplicatedKey}\'")));
            }

            foreach (var item in customValues)
            {  
                if (Instance.Custom.Keys.Any(existingKey => string.Equals(existingKey, item.Key, System.StringComparison.InvariantCultureIgnoreCase)))
                {
                    throw new BuildValidationException(new Core.Domain.Validation.ValidationResult(new Core.Domain.Validation.ValidationItem("Custom", false, $"A chave \'{item.Key}\' já existe no ambiente. As chaves de parâmetros devem ser únicas.")));
                }

                Instance.Custom.Add(item.Key, item.Value);
            }

            return this;
        }

        /// <summary>
        /// The repository extension loads permissions only for a tracked instance whose collection
        /// is not loaded yet. A detached new instance then gets an empty list, so later calls can
        /// add and remove without null checks.
        /// </summary>
        private void EnsureUserGroupPermissionsIsLoaded()
        {
            _services.Repository.LoadUserGroupPermissions(Instance);

            if (Instance.UserGroupPermissions == null)
            {
                Instance.UserGroupPermissions = new List<EnvironmentUserGroupPermissions>();
            }
        }

        public EnvironmentBuilder RemoveUserGroupPermissions(System.Func<EnvironmentUserGroupPermissions, bool> predicate)
        {
            EnsureUserGroupPermissionsIsLoaded();

            // ToList copies the matches first, because removing from the collection while Where is
            // still enumerating it would break the enumeration.
            Instance.UserGroupPermissions.Where(predicate).ToList().ForEach(item =>
            {
                Instance.UserGroupPermissions.Remove(item);
            });

            return this;
        }

        public EnvironmentBuilder RemoveUserGroupPermissions(long userGroupId)
        {
            EnsureUserGroupPermissionsIsLoaded();

            // Only the first entry for the group is removed; any further entry with the same
            // UserGroupId stays.
            var item = Instance.UserGroupPermissions.FirstOrDefault(x => x.UserGroupId == userGroupId);

            if (item != null)
            {
                Instance.UserGroupPermissions.Remove(item);
            }

            return this;
        }

        public EnvironmentBuilder RemoveUserGroupPermissions(IEnumerable<long> userGroupIds)
        {
            // A null or empty list does nothing; for each id, the single-id overload removes at
            // most one entry.
            if (!userGroupIds.IsNullOrEmpty())
            {
                foreach (var userGroupId in userGroupIds)
                {
                    RemoveUserGroupPermissions(userGroupId);
                }
            }

            return this;
        }

        public EnvironmentBuilder RemoveUserGroupPermissions(params long[] userGroupIds)
        {
            return RemoveUserGroupPermissions(userGroupIds.AsEnumerable());
        }

        /// <summary>
        /// Finds the group's entry or creates one linked to this environment by both navigation and
        /// EnvironmentId, then applies setter in either case. The same call therefore updates an
        /// existing permission or fills in a new one; a new entry is already in the collection when
        /// setter runs.
        /// </summary>
        public EnvironmentBuilder AddOrUpdateUserGroupPermissions(long userGroupId, System.Action<EnvironmentUserGroupPermissions> setter)
        {
            EnsureUserGroupPermissionsIsLoaded();

            var entry = Instance.UserGroupPermissions.FirstOrDefault(x => x.UserGroupId == userGroupId);

            if (entry == null)
            {
                entry = new EnvironmentUserGroupPermissions(_services.IdentityGen.Next())
                {
                    Environment = Instance,
                    EnvironmentId = Instance.Id,
                    UserGroupId = userGroupId
                };

                Instance.UserGroupPermissions.Add(entry);
            }

            setter(entry);

            return this;
        }

        public EnvironmentBuilder AddOwnerUserGroupPermissions(long userGroupId)
        {
            return AddOrUpdateUserGroupPermissions(userGroupId, permission =>
            {
                permission.AsOwner();
            });
        }

        public EnvironmentBuilder CleanUserGroupPermissions()
        {
            EnsureUserGroupPermissionsIsLoaded();

            // Copies to a list before removing, for the same enumeration reason. Removing items
            // one by one keeps the loaded collection object instead of replacing it.
            Instance.UserGroupPermissions.ToList().ForEach(item =>
            {
                Instance.UserGroupPermissions.Remove(item);
            });

            return this;
        }
    }
}
