/*
 * Implements create and edit operations for one entity type by combining the factory, which builds
 * or modifies instances through a builder, with the repository, which finds entities and receives
 * new ones. Create builds an entity and adds it to the repository. Edits look up an existing
 * entity and pass it to Factory.Modify, which adds nothing to the repository. No method here calls
 * a save.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Factories;
using AlraLio.Core.Domain.Repositories;

namespace AlraLio.Core.Domain.Services
{
    public class Manager<TEntity, TBuilder> : IManager<TEntity, TBuilder>
        where TEntity : Entity, new()
        where TBuilder : Builder<TEntity>
    {
        /// <summary>
        /// Shared with subclasses; its Repository and Factory back the public properties.
        /// </summary>
        protected readonly IManagerServices<TEntity, TBuilder> _services;

        public Manager(IManagerServices<TEntity, TBuilder> services)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
        }

        public IRepository<TEntity> Repository => _services.Repository;

        public IFactory<TEntity, TBuilder> Factory => _services.Factory;

        /// <summary>
        /// The built entity is added to the repository and returned; it is not saved here.
        /// </summary>
        public TEntity Create(Action<TBuilder> action)
        {
            var entity = _services.Factory.New(action);

            _services.Repository.Add(entity);

            return entity;
        }

        /// <summary>
        /// Returns the first match unchanged, so action runs only when no entity matches the
        /// predicate.
        /// </summary>
        public async Task<TEntity> CreateIfNotExistsAsync(Expression<Func<TEntity, bool>> predicate, Action<TBuilder> action)
        {
            var entity = await _services.Repository.FirstOrDefaultAsync(predicate);

            if (entity != null)
            {
                return entity;
            }

            return Create(action);
        }

        /// <summary>
        /// Requires exactly one match: more than one throws InvalidOperationException, and none
        /// throws EntityNotFoundException.
        /// </summary>
        public async Task<TEntity> EditAsync(Expression<Func<TEntity, bool>> predicate, Action<TBuilder> action)
        {
            var entities = await _services.Repository.FindAsync(predicate);

            if (entities.Count() > 1)
            {
                throw new InvalidOperationException($"Edit method expected to change 1 entry, but {entities.Count()} was found");
            }
            if (!entities.Any())
            {
                throw new EntityNotFoundException("Edit method expected to change 1 entry, but none was found");
            }

            return _services.Factory.Modify(entities.First(), action);
        }

        /// <summary>
        /// Looks the entity up by id; a null result throws EntityNotFoundException with its default
        /// message.
        /// </summary>
        public async Task<TEntity> EditAsync(long id, Action<TBuilder> action)
        {
            var entity = await _services.Repository.FindAsync(id);

            if (entity == null)
            {
                throw new EntityNotFoundException();
            }

            return _services.Factory.Modify(entity, action);
        }

        /// <summary>
        /// No match leads to Create, exactly one match is modified, and two or more throw
        /// InvalidOperationException without creating anything.
        /// </summary>
        public async Task<TEntity> EditOrCreateAsync(Expression<Func<TEntity, bool>> predicate, Action<TBuilder> action)
        {
            var entities = await _services.Repository.FindAsync(predicate);

            // The empty case is checked first, so a missing entity is created before the count
            // check is reached.
            if (!entities.Any())
            {
                return Create(action);
            }

            if (entities.Count() > 1)
            {
                throw new InvalidOperationException($"Mais de um registro foi encontrado");
            }

            return _services.Factory.Modify(entities.First(), action);
        }
    }


    /// <summary>
    /// Synchronous forms of the async manager methods, each returning the async result through
    /// WaitAndGetResult.
    /// </summary>
    public static class ManagerExtensions
    {
        public static TEntity Edit<TEntity, TBuilder>(this IManager<TEntity, TBuilder> manager, long id, Action<TBuilder> action)
            where TEntity : Entity, new()
            where TBuilder : Builder<TEntity>
        {
            return manager.EditAsync(id, action).WaitAndGetResult();
        }

        public static TEntity EditOrCreate<TEntity, TBuilder>(this IManager<TEntity, TBuilder> manager, Expression<Func<TEntity, bool>> predicate, Action<TBuilder> action)
            where TEntity : Entity, new()
            where TBuilder : Builder<TEntity>
        {
            return manager.EditOrCreateAsync(predicate, action).WaitAndGetResult();
        }

        public static TEntity CreateIfNotExists<TEntity, TBuilder>(this IManager<TEntity, TBuilder> manager, Expression<Func<TEntity, bool>> predicate, Action<TBuilder> action)
            where TEntity : Entity, new()
            where TBuilder : Builder<TEntity>
        {
            return manager.CreateIfNotExistsAsync(predicate, action).WaitAndGetResult();
        }
    }
}
