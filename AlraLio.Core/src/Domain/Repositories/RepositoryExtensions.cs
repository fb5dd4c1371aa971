/*
 * Convenience members over IRepository<T>: existence checks by id, params overloads for adding and
 * removing, the store as a query, and deep navigation loading. The existence checks look in Local
 * first and query Store only when no local entity has that id.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Entities;

namespace AlraLio.Core.Domain.Repositories
{
    public static class RepositoryExtensions
    {
        public static bool Exists<T>(this IRepository<T> repository, long id) where T : Entity
        {
            if (repository.Local.Any(x => x.Id == id))
            {
                return true;
            }

            return repository.Store.Any(x => x.Id == id);
        }

        /// <summary>
        /// Returns an already completed task when Local has a match; otherwise it returns EF Core's
        /// AnyAsync over Store.
        /// </summary>
        public static Task<bool> ExistsAsync<T>(this IRepository<T> repository, long id) where T : Entity
        {
            if (repository.Local.Any(x => x.Id == id))
            {
                return Task.FromResult(true);
            }

            return repository.Store.AnyAsync(x => x.Id == id);
        }

        /// <summary>
        /// Lets callers pass instances one by one; the array is handed on to repository.AddRange.
        /// </summary>
        public static void AddRange<T>(this IRepository<T> repository, params T[] instances) where T : Entity
        {
            repository.AddRange(instances);
        }

        /// <summary>
        /// Lets callers pass instances one by one; the array is handed on to
        /// repository.RemoveRange.
        /// </summary>
        public static void RemoveRange<T>(this IRepository<T> repository, params T[] instances) where T : Entity
        {
            repository.RemoveRange(instances);
        }

        /// <summary>
        /// The store as a query, same as <see cref="IRepository{T}.Store"/>.
        /// </summary>
        public static IQueryable<T> AsQueryable<T>(this IRepository<T> repository) where T : Entity
        {
            return repository.Store;
        }

        /// <summary>
        /// Loads every navigation of instance and, recursively, of every related entity it reaches,
        /// by calling the entry's LoadAllNavigations with deep set.
        /// </summary>
        public static void LoadAllNavigations<T>(this IRepository<T> repository, T instance) where T : Entity
        {
            repository.Entry(instance).LoadAllNavigations(true);
        }
    }
}
