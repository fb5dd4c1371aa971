/*
 * Extends the two-parameter entity access control with builder-driven edits of the per-group
 * permission rows that belong to one entity. AddOrUpdateUserGroupPermission looks up the row for
 * an entity and group pair. It then either builds a new row with a builder from the factory and
 * adds it to the repository, or loads the existing row into a builder for the caller to change.
 * RemoveUserGroupPermissions deletes the rows of the given groups that match one entity. Both
 * methods work on the permissions repository held by the base class.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.Configuration;
using AlraLio.Core.Domain.Factories;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Services
{
    [Obsolete("Utilizar sem o builder de permissões")]
    public class EntityAccessControl<TEntity, TPermissions, TPermissionBuilder> : 
        EntityAccessControl<TEntity, TPermissions>, 
        IEntityAccessControl<TEntity, TPermissions, TPermissionBuilder>
    where TEntity : IHasUserGroupPermissions<TPermissions>
    where TPermissions : EntityUserGroupPermissions, new()
    where TPermissionBuilder : EntityUserGroupPermissionsBuilder<TPermissions>
    {
        /// <summary>
        /// Source of a fresh builder for each AddOrUpdateUserGroupPermission call, so builder state
        /// never carries over between calls.
        /// </summary>
        protected readonly IFactory<TPermissions, TPermissionBuilder> _permissionsFactory;

        public EntityAccessControl(IUserContext context, IRepository<TPermissions> permissions, IUserGroupAccessManager userGroupAC, IFactory<TPermissions, TPermissionBuilder> permissionsFactory) : base(context, permissions, userGroupAC)
        {
            // A missing factory fails here at construction instead of at the first permission
            // edit.
            _permissionsFactory = permissionsFactory ?? throw new ArgumentNullException(nameof(permissionsFactory));
        }

        public TPermissions AddOrUpdateUserGroupPermission(long entityId, long userGroupId, Action<TPermissionBuilder> action)
        {
            // FirstOrDefault yields null when the pair has no row yet, which selects the create
            // branch below.
            var permission = _permissions.Store.Where(x => x.EntityId == entityId).Where(x => x.UserGroupId == userGroupId).FirstOrDefault();
            var builder = _permissionsFactory.New();
            if (permission == null)
            {
                // The caller's action runs before the entity and group ids are set, so the ids
                // applied next are the last ones written.
                action(builder);
                permission = builder
                .WithEntityId(entityId)
                .WithUserGroupId(userGroupId)
                .Build();
                // Only a new row is added to the repository; the update branch below returns the
                // built row without calling Add.
                _permissions.Add(permission);
                return permission;
            }

            // Pointing the builder at the loaded row makes the caller's action change that
            // existing row instead of a new one.
            builder.WithInstance(permission);
            action(builder);
            return builder.Build();
        }

        /// <summary>
        /// EntityId is not a stored column, so the groups' rows are loaded first and matched on
        /// the entity afterwards.
        /// </summary>
        public void RemoveUserGroupPermissions(long entityId, params long[] userGroupIds)
        {
            // An empty userGroupIds matches nothing, so no rows are loaded and nothing is removed.
            var permissions = _permissions.Store.Where(x => userGroupIds.Contains(x.UserGroupId)).ToList();
            _permissions.RemoveRange(permissions.Where(x => x.EntityId == entityId));
        }
    }
}
