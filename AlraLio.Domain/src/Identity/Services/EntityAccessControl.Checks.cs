/*
 * Answers whether a user may see, delete, modify or manage permissions on an entity by loading
 * that user's permission rows and testing them. The three GetAllPermissions variants share one
 * filter expression from GetAllPermissionsExpressionAsync and differ only in returning a query, a
 * synchronous result or a task. Each UserCan method narrows the loaded rows to one entity id and
 * applies a flag predicate. Each CheckCurrentUser method runs the matching UserCan method for the
 * context's current user and turns a false answer into NotAllowedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Core.Domain.Repositories;

namespace AlraLio.Domain.Identity.Services {
    public partial class EntityAccessControl<TEntity, TPermissions> : IEntityAccessControl<TEntity, TPermissions>
        where TEntity : IHasUserGroupPermissions<TPermissions>
        where TPermissions : EntityUserGroupPermissions {
        protected readonly IUserContext _context;
        protected readonly IRepository<TPermissions> _permissions;
        protected readonly IUserGroupAccessManager _userGroupAC;

        public EntityAccessControl(IUserContext context, IRepository<TPermissions> permissions, IUserGroupAccessManager userGroupAC) {
            _context = context ?? throw new ArgumentNullException(nameof(context));
            _permissions = permissions ?? throw new ArgumentNullException(nameof(permissions));
            _userGroupAC = userGroupAC ?? throw new ArgumentNullException(nameof(userGroupAC));
        }

        /// <summary>
        /// Returns a query that has not run yet, so callers can add further operators such as
        /// Select before it executes.
        /// </summary>
        public IQueryable<TPermissions> GetAllPermissionsQuery(User user) {
            if (user == null) throw new ArgumentNullException(nameof(user));

            Expression<Func<TPermissions, bool>> expression = GetAllPermissionsExpressionAsync(user);
            return _permissions.Store.Where(expression);
        }

        public IEnumerable<TPermissions> GetAllPermissions(User user) {
            if (user == null) throw new ArgumentNullException(nameof(user));

            Expression<Func<TPermissions, bool>> expression = GetAllPermissionsExpressionAsync(user);
            return _permissions.Find(expression);
        }

        public Task<IEnumerable<TPermissions>> GetAllPermissionsAsync(User user) {
            if (user == null) throw new ArgumentNullException(nameof(user));

            Expression<Func<TPermissions, bool>> expression = GetAllPermissionsExpressionAsync(user);
            return _permissions.FindAsync(expression);
        }

        /// <summary>
        /// Fetches every permission row of the user and filters by entity id in memory, so each
        /// check loads the user's full permission set. For rows on entities 4 and 9, asking about 9
        /// tests the predicate only against the entity 9 rows.
        /// </summary>
        private async Task<bool> UserCanAsyncInternal(User user, long entityId, Func<TPermissions, bool> expression) {
            IEnumerable<TPermissions> permissions = await GetAllPermissionsAsync(user);
            return permissions
                .Where(x => x.EntityId == entityId)
                .Any(expression);
        }

        /// <summary>
        /// This method is not async itself, so a null user throws ArgumentNullException at call
        /// time rather than inside the returned task.
        /// </summary>
        protected Task<bool> UserCanAsync(User user, long entityId, Func<TPermissions, bool> expression) {
            if (user == null) throw new ArgumentNullException(nameof(user));
            return UserCanAsyncInternal(user, entityId, expression);
        }

        /// <summary>
        /// Any permission row for the entity grants access, whatever its flags.
        /// </summary>
        public Task<bool> UserHasAccessAsync(User user, long entityId)
            => UserCanAsync(user, entityId, x => x != null);

        public Task<bool> UserCanDeleteAsync(User user, long entityId)
            => UserCanAsync(user, entityId, x => x.CanDelete);

        public Task<bool> UserCanManagePermissionsAsync(User user, long entityId)
            => UserCanAsync(user, entityId, x => x.CanManagePermissions);

        public Task<bool> UserCanModifyAsync(User user, long entityId)
            => UserCanAsync(user, entityId, x => x.CanModify);
        
        /// <summary>
        /// A missing current user is treated like a refused check: both raise NotAllowedException,
        /// here inside the returned task.
        /// </summary>
        protected async Task CheckCurrentUserCanAsync(long entityId, Func<User, long, Task<bool>> can) {
            if (_context.CurrentUser == null) throw new NotAllowedException();

            bool result = await can(_context.CurrentUser, entityId);
            if(!result) throw new NotAllowedException();
        }

        public Task CheckCurrentUserHasAccessAsync(long entityId) 
            => CheckCurrentUserCanAsync(entityId, UserHasAccessAsync);

        public Task CheckCurrentUserCanDeleteAsync(long entityId) 
            => CheckCurrentUserCanAsync(entityId, UserCanDeleteAsync);

        public Task CheckCurrentUserCanManagePermissionsAsync(long entityId) 
            => CheckCurrentUserCanAsync(entityId, UserCanManagePermissionsAsync);

        public Task CheckCurrentUserCanModifyAsync(long entityId) 
            => CheckCurrentUserCanAsync(entityId, UserCanModifyAsync);
    }
}
