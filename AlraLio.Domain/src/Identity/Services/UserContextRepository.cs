/*
 * Wraps an IRepository<TEntity> so that a caller sees and changes only entities the current user
 * holds permission rows for. Reads by predicate, Any, Local and Store are narrowed to the entity
 * ids taken from IEntityAccessControl's permission query, while lookups by id ask the access
 * control about each id instead. Adds require access to every user group named in the new
 * entities' permissions, checked through the auth context, and removals by id or entity go through
 * a delete check first. The id list is built once, on first use, for whichever user is current at
 * that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AlraLio.Abstractions.Expressions;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Repositories;
using QueryExtensions = AlraLio.Core.Domain.Repositories.QueryExtensions;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace AlraLio.Domain.Identity.Services {
    public class UserContextRepository<TEntity, TPermissions> : IUserContextRepository<TEntity, TPermissions>
        where TEntity : Entity, IHasUserGroupPermissions<TPermissions>
        where TPermissions : EntityUserGroupPermissions {
        private readonly IUserContext _context;
        private readonly IEntityAccessControl<TEntity, TPermissions> _entityAccess;
        private readonly IRepository<TEntity> _repository;
        private readonly IAuthContextAccessor _authAccessor;
        /// <summary>
        /// Cached for the life of this instance, so permissions granted or revoked after the first
        /// filtered read are not seen by it.
        /// </summary>
        private readonly Lazy<long[]> _queryFilterIds;
        private readonly Lazy<Expression<Func<TEntity, bool>>> _queryFilter;

        public UserContextRepository(IUserContext context, IEntityAccessControl<TEntity, TPermissions> entityAccess, IRepository<TEntity> repository, IAuthContextAccessor authAccessor) {
            _context = context ?? throw new ArgumentNullException(nameof(context));
            _entityAccess = entityAccess ?? throw new ArgumentNullException(nameof(entityAccess));
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));
            _authAccessor = authAccessor ?? throw new ArgumentNullException(nameof(authAccessor));

            _queryFilterIds = new Lazy<long[]>(() => _entityAccess.GetAllPermissionsQuery(_context.CurrentUser).Select(x => x.EntityId).ToArray());
            _queryFilter = new Lazy<Expression<Func<TEntity, bool>>>(() => {
                long[] ids = _queryFilterIds.Value;

                // Captures the id array, so an empty array yields a filter that no entity passes.
                Expression<Func<TEntity, bool>> idsFilter = x => ids.Contains(x.Id);
                return idsFilter;
            });
        }

        /// <summary>
        /// Filters the repository's locally tracked entities in memory against the cached ids and
        /// returns a new list, so adding to the result does not add to the repository.
        /// </summary>
        public ICollection<TEntity> Local {
            get {
                ICollection<TEntity> result = _repository.Local
                    .Where(x => _queryFilterIds.Value.Contains(x.Id))
                    .ToList();

                return result;
            }
        }

        public IQueryable<TEntity> Store {
            get {
                IQueryable<TEntity> result = _repository.Store.WithIdIn(_queryFilterIds.Value);
                return result;
            }
        }

        /// <summary>
        /// Every user group the entity grants permissions to must pass CheckUserGroupAccess before
        /// the entity is handed to the repository; the cached id list is not consulted here.
        /// </summary>
        public EntityEntry<TEntity> Add(TEntity entity) {
            long[] userGroupIds = entity.UserGroupPermissions.Select(x => x.UserGroupId).ToArray();
            _authAccessor.Context.CheckUserGroupAccess(userGroupIds);

            return _repository.Add(entity);
        }

        /// <summary>
        /// Group ids of all entities are flattened into one array, duplicates included, and checked
        /// in a single call before any entity is added.
        /// </summary>
        public void AddRange(IEnumerable<TEntity> entities) {
            long[] userGroupIds = entities
                .SelectMany(x => x.UserGroupPermissions)
                .Select(x => x.UserGroupId)
                .ToArray();
            _authAccessor.Context.CheckUserGroupAccess(userGroupIds);

            _repository.AddRange(entities);
        }

        public bool Any(Expression<Func<TEntity, bool>> query) {
            Expression<Func<TEntity, bool>> expression = query.Combine(_queryFilter.Value);
            return _repository.Any(expression);
        }

        public Task<bool> AnyAsync(Expression<Func<TEntity, bool>> query) {
            Expression<Func<TEntity, bool>> expression = query.Combine(_queryFilter.Value);
            return _repository.AnyAsync(expression);
        }

        /// <summary>
        /// Passes straight through to the repository without the id filter.
        /// </summary>
        public EntityEntry<TEntity> Entry(TEntity entity) {
            return _repository.Entry(entity);
        }

        /// <summary>
        /// Access for this id is asked of IEntityAccessControl rather than read from the cached id
        /// list; a refusal yields null.
        /// </summary>
        public TEntity Find(long id) {
            if (_entityAccess.UserHasAccess(_context.CurrentUser, id)) {
                return _repository.Find(id);
            } else {
                return null;
            }
        }

        /// <summary>
        /// Ids without access are dropped silently. For ids 3, 5 and 7 where only 3 and 7 pass, the
        /// repository is asked for 3 and 7 only.
        /// </summary>
        public IDictionary<long, TEntity> Find(IEnumerable<long> ids) {
            long[] hasAccess = ids.Where(id => _entityAccess.UserHasAccess(_context.CurrentUser, id)).ToArray();
            return _repository.Find(hasAccess);
        }

        /// <summary>
        /// The caller's predicate is merged with the cached id filter through Combine before the
        /// repository runs it.
        /// </summary>
        public IEnumerable<TEntity> Find(Expression<Func<TEntity, bool>> query) {
            Expression<Func<TEntity, bool>> expression = query.Combine(_queryFilter.Value);
            return _repository.Find(expression);
        }

        public async Task<TEntity> FindAsync(long id) {
            if (await _entityAccess.UserHasAccessAsync(_context.CurrentUser, id)) {
                return await _repository.FindAsync(id);
            } else {
                return null;
            }
        }

        /// <summary>
        /// Uses the synchronous UserHasAccess for each id, so the id check completes before the
        /// returned task is created.
        /// </summary>
        public Task<IDictionary<long, TEntity>> FindAsync(IEnumerable<long> ids) {
            long[] hasAccess = ids.Where(id => _entityAccess.UserHasAccess(_context.CurrentUser, id)).ToArray();
            return _repository.FindAsync(hasAccess);
        }

        public Task<IEnumerable<TEntity>> FindAsync(Expression<Func<TEntity, bool>> query) {
            Expression<Func<TEntity, bool>> expression = query.Combine(_queryFilter.Value);
            return _repository.FindAsync(expression);
        }

        public TEntity FirstOrDefault(Expression<Func<TEntity, bool>> query) {
            Expression<Func<TEntity, bool>> expression = query.Combine(_queryFilter.Value);
            return _repository.FirstOrDefault(expression);
        }

        public Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> query) {
            Expression<Func<TEntity, bool>> expression = query.Combine(_queryFilter.Value);
            return _repository.FirstOrDefaultAsync(expression);
        }

        public void Remove(long id) {
            _entityAccess.CheckUserCanDelete(_context.CurrentUser, id);
            _repository.Remove(id);
        }

        /// <summary>
        /// This removal applies the id filter through Combine instead of a delete check.
        /// </summary>
        public void Remove(Expression<Func<TEntity, bool>> query) {
            Expression<Func<TEntity, bool>> expression = query.Combine(_queryFilter.Value);
            _repository.Remove(expression);
        }

        public void Remove(TEntity entity) {
            _entityAccess.CheckUserCanDelete(_context.CurrentUser, entity.Id);
            _repository.Remove(entity);
        }

        public void RemoveRange(IEnumerable<TEntity> entities) {
            // Every entity's id goes through CheckUserCanDelete before the batch is passed to the
            // repository.
            entities.ToList().ForEach(x => _entityAccess.CheckUserCanDelete(_context.CurrentUser, x.Id));
            _repository.RemoveRange(entities);
        }
    }
}
