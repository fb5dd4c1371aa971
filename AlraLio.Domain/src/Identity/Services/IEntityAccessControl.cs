/*
 * Access checks for entities of type T, in three layers. The base interface answers per-user
 * questions about access, deletion, permission management and modification asynchronously, each
 * with a variant for the current user. The second layer applies only to entities that hold user
 * group permissions, and reads a user's permissions as a query, as a sequence, or asynchronously.
 * The third layer is obsolete and adds edits of those permissions through a permission builder.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Identity.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace AlraLio.Domain.Identity.Services
{
    public interface IEntityAccessControl<T>
    {
        Task<bool> UserHasAccessAsync(User user, long entityId);
        Task<bool> UserCanDeleteAsync(User user, long entityId);
        Task<bool> UserCanManagePermissionsAsync(User user, long entityId);
        Task<bool> UserCanModifyAsync(User user, long entityId);

        /// <summary>
        /// These current-user checks return a bare Task with no result, so a denied check can only
        /// surface through the task itself.
        /// </summary>
        Task CheckCurrentUserHasAccessAsync(long entityId);
        Task CheckCurrentUserCanDeleteAsync(long entityId);
        Task CheckCurrentUserCanManagePermissionsAsync(long entityId);
        Task CheckCurrentUserCanModifyAsync(long entityId);
    }

    public interface IEntityAccessControl<TEntity, TPermissions>
        : IEntityAccessControl<TEntity>
        where TEntity : IHasUserGroupPermissions<TPermissions>
        where TPermissions : EntityUserGroupPermissions
    {
        /// <summary>
        /// The method returns an IQueryable, so filtering runs in the query provider when the
        /// caller enumerates the result.
        /// </summary>
        IQueryable<TPermissions> GetAllPermissionsQuery(User user);
        
        IEnumerable<TPermissions> GetAllPermissions(User user);

        Task<IEnumerable<TPermissions>> GetAllPermissionsAsync(User user);
    }

    /// <summary>
    /// Here TPermissions must also have a parameterless constructor, which the two-parameter
    /// interface does not require.
    /// </summary>
    [Obsolete("Utilizar versão sem manipulação de permissões")]
    public interface IEntityAccessControl<TEntity, TPermissions, TPermissionBuilder> :
            IEntityAccessControl<TEntity, TPermissions>,
            IEntityAccessControl<TEntity>
        where TEntity : IHasUserGroupPermissions<TPermissions>
        where TPermissions : EntityUserGroupPermissions, new()
        where TPermissionBuilder : EntityUserGroupPermissionsBuilder<TPermissions>
    {
        [Obsolete("Utilizar referências do próprio objeto")]
        TPermissions AddOrUpdateUserGroupPermission(long entityId, long userGroupId, Action<TPermissionBuilder> action);

        [Obsolete("Utilizar referências do próprio objeto")]
        void RemoveUserGroupPermissions(long entityId, params long[] userGroupIds);
    }
}
