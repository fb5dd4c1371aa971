using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using AlraLio.Core.Domain.Entities;

namespace AlraLio.Core.Domain.Repositories
{
    /// <summary>
    /// Local holds tracked instances only; Store queries the database.
    /// </summary>
    public interface IRepository<T> where T : Entity
    {
        /// <summary>
        /// Gets all the instances of {T} contained in memory
        /// </summary>
        ICollection<T> Local { get; }

        /// <summary>
        /// Gets an <see cref="IQueryable{T}" /> which you can use to query your store (currently EF Core)
        /// </summary>
        IQueryable<T> Store { get; }

        /// <summary>
        /// Gets the <see cref="EntityEntry{T}" /> for a given entity providing access to useful information
        /// and API for the given entity such as setting the state of the entity in the context
        /// or getting the <see cref="PropertyValues"/></summary>
        EntityEntry<T> Entry(T entity);

        /// <summary>
        /// Adds the given entity to the store (graph). This operation cascades to any owned relationships
        /// owned relationships must be other entities, and the entity
        /// that owns them must be the same as the one which they are owned by.
        /// </summary>
        EntityEntry<T> Add(T entity);

        /// <summary>
        /// Convenience method to add multiple entities to the store at specified. This operation cascades to any
        /// aggregate roots, and their owned relationships.
        /// <see cref="Add(T)"/>
        /// </summary>
        void AddRange(IEnumerable<T> entities);

        /// <summary>
        /// Removes an entity by its Id from the store.
        /// </summary>
        void Remove(long id);

        /// <summary>
        /// Takes an expression to remove entities from the store.
        /// </summary>
        /// <param name="query">The query that will yield in all the entities.</param>
        void Remove(Expression<Func<T, bool>> query);

        /// <summary>
        /// Takes an entity and removes it from the store.
        /// </summary>
        void Remove(T entity);

        /// <summary>
        /// Convenience method to remove multiple entities from the store at specified. This operation cascades to any
        /// aggregate roots, and their owned relationships.
        /// <see cref="Remove(T)"/>
        /// </summary>
        void RemoveRange(IEnumerable<T> entities);

        /// <summary>
        /// Finds an entity by its Id from the store.
        /// </summary>
        T Find(long id);

        /// <summary>
        /// Finds an entity by its Id from the store.
        /// </summary>
        Task<T> FindAsync(long id);

        /// <summary>
        /// Finds all entities that match the given list of ids in the store. 
        /// </summary>
        IDictionary<long, T> Find(IEnumerable<long> ids);

        /// <summary>
        /// Finds all entities that match the given list of ids in the store. 
        /// </summary>
        Task<IDictionary<long, T>> FindAsync(IEnumerable<long> ids);

        /// <summary>
        /// Finds all entities that comply to the given query.
        /// </summary>
        IEnumerable<T> Find(Expression<Func<T, bool>> query);

        /// <summary>
        /// Finds all entities that comply to the given query.
        /// </summary>
        Task<IEnumerable<T>> FindAsync(Expression<Func<T, bool>> query);

        /// <summary>
        /// Finds the first entities that answers the given query or null.
        /// </summary>
        T FirstOrDefault(Expression<Func<T, bool>> query);

        /// <summary>
        /// Finds the first entities that answers the given query or null.
        /// </summary>
        Task<T> FirstOrDefaultAsync(Expression<Func<T, bool>> query);

        /// <summary>
        /// Checks if any entities answers the given query.
        /// </summary>
        bool Any(Expression<Func<T, bool>> query);

        /// <summary>
        /// Checks if any entities answers the given query.
        /// </summary>
        Task<bool> AnyAsync(Expression<Func<T, bool>> query);
    }
}
