/*
 * Builds an ActivityHeader: its display name, its user group permissions and its named resources.
 * Before any change to the permission or resource list, the list is made available: it is loaded
 * from the repository when null, then created empty if still null. Permissions are keyed by user
 * group id and resources by name, and add-or-update methods either edit the match or create a new
 * entry with a fresh identity. The constructor registers two validations, one capping the display
 * name length and one requiring a user group with manage permissions.
 */
using System;
using System.Linq;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Factories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Repositories;
using AlraLio.Domain.Activities.Validations;

namespace AlraLio.Domain.Activities.Builders
{
    public class ActivityHeaderBuilder
        : EntityBuilder<ActivityHeader>
    {
        /// <summary>
        /// Factory dependencies are checked for null in the constructor, though the methods below
        /// build resources and permissions directly.
        /// </summary>
        private readonly IFactory<ActivityResource, ActivityResourceBuilder> _resources;
        private readonly IFactory<ActivityUserGroupPermissions, ActivityUserGroupPermissionsBuilder> _permissionFactory;

        public ActivityHeaderBuilder(
            IEntityBuilderServices<ActivityHeader> services,
            IFactory<ActivityResource, ActivityResourceBuilder> resources,
            IFactory<ActivityUserGroupPermissions, ActivityUserGroupPermissionsBuilder> permissionFactory)
            : base(services)
        {
            this._resources = resources ?? throw new ArgumentNullException(nameof(resources));
            this._permissionFactory = permissionFactory ?? throw new ArgumentNullException(nameof(permissionFactory));
            
            Validations
                .AddType<ActivityHeaderDisplayNameMaxLength>()
                .AddType<ActivityHeaderMustHaveOneUserGroupWithManagePermissions>();
        }

        public ActivityHeaderBuilder SetDisplayName(string displayName)
        {
            Instance.DisplayName = displayName;

            return this;
        }

        /// <summary>
        /// Matches are copied with ToList before removal so the collection is not modified while it
        /// is being enumerated.
        /// </summary>
        public ActivityHeaderBuilder RemoveUserGroupPermissions(Func<ActivityUserGroupPermissions, bool> predicate)
        {
            EnsureUserGroupPermissionsAreLoadedAndNotNull();

            Instance.UserGroupPermissions
                .Where(predicate)
                .ToList()
                .ForEach(item => Instance.UserGroupPermissions.Remove(item));

            return this;
        }

        /// <summary>
        /// Removes every entry one by one from a copied list instead of calling Clear on the
        /// collection.
        /// </summary>
        public ActivityHeaderBuilder CleanUserGroupPermissions()
        {
            EnsureUserGroupPermissionsAreLoadedAndNotNull();

            Instance.UserGroupPermissions
                .ToList()    
                .ForEach(item => Instance.UserGroupPermissions.Remove(item));

            return this;
        }

        /// <summary>
        /// Matches by UserGroupId with FirstOrDefault, so if several entries share a group only the
        /// first is updated. A new entry gets a new id and is linked to this header. The setter
        /// runs on both new and existing entries.
        /// </summary>
        public ActivityHeaderBuilder AddOrUpdateUserGroupPermissions(long userGroupId, Action<ActivityUserGroupPermissions> setter)
        {
            EnsureUserGroupPermissionsAreLoadedAndNotNull();

            var permissions = Instance.UserGroupPermissions.FirstOrDefault(x => x.UserGroupId == userGroupId);

            if (permissions == null)
            {
                permissions = new ActivityUserGroupPermissions(_services.IdentityGen.Next())
                {
                    ActivityHeader = Instance,
                    ActivityHeaderId = Instance.Id,
                    UserGroupId = userGroupId
                };

                Instance.UserGroupPermissions.Add(permissions);
            }

            setter(permissions);

            return this;
        }

        /// <summary>
        /// Gives the group all five permission flags.
        /// </summary>
        public ActivityHeaderBuilder AddoOwnerUserGroupPermissions(long userGroupId)
        {
            return AddOrUpdateUserGroupPermissions(userGroupId, a =>
            {
                a.CanClone = true;
                a.CanDuplicate = true;
                a.CanDelete = true;
                a.CanManagePermissions = true;
                a.CanModify = true;
            });
        }

        /// <summary>
        /// Loads stored resources before clearing so none come back from a later load.
        /// </summary>
        public ActivityHeaderBuilder ClearResources()
        {
            EnsureResourcesAreLoadedAndNotNull();

            Instance.Resources.Clear();

            return this;
        }

        public ActivityHeaderBuilder RemoveResources(Func<ActivityResource, bool> predicate)
        {
            EnsureResourcesAreLoadedAndNotNull();

            Instance.Resources
                .Where(predicate)
                .ToList()
                .ForEach(item => Instance.Resources.Remove(item));

            return this;
        }

        /// <summary>
        /// Resources are matched by name; SingleOrDefault throws when two resources share the name.
        /// A new resource is given the requested name before the setter runs.
        /// </summary>
        public ActivityHeaderBuilder AddOrUpdateResource(string resourceName, Action<ActivityResource> setter)
        {
            EnsureResourcesAreLoadedAndNotNull();

            var resource = Instance.Resources.SingleOrDefault(x => (x.Name == resourceName));

            if(resource == null)
            {
                resource = new ActivityResource(this._services.IdentityGen.Next())
                {
                    ActivityHeader = Instance,
                    ActivityHeaderId = Instance.Id,
                    Name = resourceName
                };

                Instance.Resources.Add(resource);
            }

            setter(resource);

            return this;
        }

        /// <summary>
        /// Appends without a name check, unlike AddOrUpdateResource, so two resources with the same
        /// name can exist. A later AddOrUpdateResource for that name would then throw.
        /// </summary>
        public ActivityHeaderBuilder AddResource(ActivityResource resource)
        {
            EnsureResourcesAreLoadedAndNotNull();

            Instance.Resources.Add(resource);

            return this;
        }

        /// <summary>
        /// Calls the repository only when the list is null, so a list already in memory is never
        /// reloaded. It is created empty if loading leaves it null.
        /// </summary>
        private void EnsureResourcesAreLoadedAndNotNull()
        {
            if(Instance.Resources == null)
            {
                this._services.Repository.LoadCustomResources(Instance);

                if(Instance.Resources == null)
                {
                    Instance.Resources = new System.Collections.Generic.List<ActivityResource>();
                }
            }
        }

        /// <summary>
        /// Same load-then-create rule for permissions.
        /// </summary>
        private void EnsureUserGroupPermissionsAreLoadedAndNotNull()
        {
            if (Instance.UserGroupPermissions == null)
            {
                this._services.Repository.LoadUserGroupPermissions(Instance);

                if (Instance.UserGroupPermissions == null)
                {
                    Instance.UserGroupPermissions = new System.Collections.Generic.List<ActivityUserGroupPermissions>();
                }
            }
        }
    }
}
