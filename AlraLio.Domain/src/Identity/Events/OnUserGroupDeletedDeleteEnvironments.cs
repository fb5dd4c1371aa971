/*
 * Cleans up environment settings when a user group is marked deleted, with the same three-way rule
 * used for other permission-bearing entities. For each environment fetched for the group's id, the
 * permissions of the other groups decide the outcome. With none left, the environment is removed.
 * With no owner among them, all of them become owners. Otherwise only the deleted group's entry
 * goes. The builder edits run through the environments manager, and the permissions repository
 * then removes the leftover row.
 */
using System;
using System.Linq;
using AlraLio;
using AlraLio.Domain;


namespace AlraLio.Domain.Identity.Events
{
    using AlraLio.Core.Domain.Events;
    using AlraLio.Core.Domain.Repositories;
    using AlraLio.Core.Domain.Services;
    using AlraLio.Core.Events;
    using AlraLio.Domain.Identity.Entities;
    using AlraLio.Domain.Environments.Builders;
    using AlraLio.Domain.Environments.Entities;

    public partial class OnUserGroupDeletedDeleteEnvironments : IEventHandler<EntityModified<UserGroup>>
    {
        private readonly IRepository<EnvironmentUserGroupPermissions> _permissions;
        private readonly IRepository<EnvironmentSettings> _environments;
        private readonly Core.Domain.Services.IManager<EnvironmentSettings, EnvironmentBuilder> _environmentsManager;

        public OnUserGroupDeletedDeleteEnvironments(
            IRepository<EnvironmentUserGroupPermissions> permissions,
            IRepository<EnvironmentSettings> environments,
            Core.Domain.Services.IManager<EnvironmentSettings, EnvironmentBuilder> environmentsManager)
        {
            _permissions = permissions ?? throw new ArgumentNullException(nameof(permissions));
            _environments = environments ?? throw new ArgumentNullException(nameof(environments));
            _environmentsManager = environmentsManager ?? throw new ArgumentNullException(nameof(environmentsManager));
        }

        public void Execute(EntityModified<UserGroup> args)
        {
            // Only a modification that sets DeletedAt counts as a deletion here; renames or other
            // updates reach this handler too and must not trigger cleanup.
            if (args.Entity.DeletedAt.HasValue)
            {
                var userGroupId = args.Entity.Id;
                var environments = GetEnvironemnts(userGroupId);
                foreach (var environment in environments)
                {
                    // The deleted group is excluded so the checks below look only at groups that
                    // keep access. Example: permissions {5 owner, 9 reader, 12 reader} for deleted
                    // group 5 give [9, 12].
                    var permissions = environment.UserGroupPermissions
                        .Where(x => x.UserGroupId != userGroupId).ToArray();
                    // An empty remainder means the deleted group alone could use the environment,
                    // so the environment itself is removed instead of being left without any
                    // group.
                    if (HasntAnyUserGroupPermission(permissions))
                    {
                        DeleteEnvironment(environment);
                    }
                    else
                    {
                        // In the example neither 9 nor 12 is an owner, so both are promoted,
                        // keeping the environment with at least one owner.
                        if (HasntAnyOwnerUserGroup(permissions))
                        {
                            SetOthersUserGroupAsOwner(environment, userGroupId, permissions);
                        }
                        else
                        {
                            RemoveUserGroupPermission(environment, userGroupId);
                        }
                        // Runs only when the environment survives, after the builder edit, and
                        // removes the stored permission row for this group and environment.
                        _permissions.Remove(x => x.UserGroupId == userGroupId && x.EnvironmentId == environment.Id);
                    }
                }
            }
        }

        private void SetOthersUserGroupAsOwner(EnvironmentSettings environment, long userGroupIdToRemove,
            System.Collections.Generic.IEnumerable<EnvironmentUserGroupPermissions> permissions)
            => _environmentsManager.Edit(environment.Id, x => 
            {
                // The deleted group's entry is removed inside the same Edit call that promotes the
                // others.
                x.RemoveUserGroupPermissions(userGroupIdToRemove);
                foreach (var permission in permissions)
                {
                    x.AddOrUpdateUserGroupPermissions(permission.UserGroupId, y => 
                    {
                        y.AsOwner();
                    });
                }
            });

        private void RemoveUserGroupPermission(EnvironmentSettings environment, long userGroupId)
            => _environmentsManager.Edit(environment.Id, x => 
            {
                x.RemoveUserGroupPermissions(userGroupId);
            });

        private void DeleteEnvironment(EnvironmentSettings environment)
            => _environments.Remove(environment);

        private static bool HasntAnyOwnerUserGroup(System.Collections.Generic.IEnumerable<EnvironmentUserGroupPermissions> permissions)
            => !permissions.Any(x => x.IsOwner());

        private static bool HasntAnyUserGroupPermission(System.Collections.Generic.IEnumerable<EnvironmentUserGroupPermissions> permissions)
            => !permissions.Any();
    }
}
