/*
 * Generic repository that reaches the Entity Framework Core set for T through a context accessor,
 * reading the context afresh on every access rather than holding it. Lookups by a batch of ids or
 * by a predicate first load the matching rows into the change tracker and then answer from the
 * tracked local view. Because of this, entities that were added but not yet saved are included in
 * the results. Any and FirstOrDefault test the tracked entities in memory first and query the
 * database only when none of them matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Repositories;

namespace AlraLio.Providers.EfCore.Services
{
    /// <inheritdoc />
    public class AlraLioRepository<T> : IRepository<T> where T : Entity
    {
        /// <summary>
        /// Context and Set are resolved through this accessor on each use, so the repository works
        /// on whatever context the accessor currently returns.
        /// </summary>
        private readonly IAlraLioDbContextAccessor _dbContextAccessor;

        /// <summary>
        /// Ctor
        /// </summary>
        public AlraLioRepository(IAlraLioDbContextAccessor dbContextAccessor)
        {
            _dbContextAccessor = dbContextAccessor ?? throw new ArgumentNullException(nameof(dbContextAccessor));
        }

        /// <summary>
        /// Database context
        /// </summary>
        protected AlraLioDbContext Context
            => _dbContextAccessor.Context;

        /// <summary>
        /// Database table
        /// </summary>
        protected DbSet<T> Set
            => Context.Set<T>();

        /// <inheritdoc />
        public ICollection<T> Local
            => Set.Local;

        /// <inheritdoc />
        public IQueryable<T> Store
            => Set;

        /// <inheritdoc />
        public EntityEntry<T> Add(T entity)
            => Set.Add(entity);

        /// <inheritdoc />
        public void AddRange(IEnumerable<T> entities)
            => Set.AddRange(entities);

        /// <inheritdoc />
        public T Find(long id)
            => Set.Find(id);

        /// <summary>
        /// Returns one entry per requested id, with null where no tracked entity has that id; for
        /// ids {3, 7} with only 3 tracked the result is {3: entity, 7: null}. Duplicate ids
        /// collapse into a single key, and ids is enumerated several times.
        /// </summary>
        private IDictionary<long, T> FindLocal(IEnumerable<long> ids)
        {
            var result = new Dictionary<long, T>();
            try
            {
                // Single throws InvalidOperationException for zero or several ids, which sends
                // those cases to the local scan; an empty ids therefore yields an empty
                // dictionary.
                var id = ids.Single();
                result[id] = Find(id);
            }
            catch (InvalidOperationException)
            {
                // The snapshot is taken once so that each id is matched against the same list.
                var entities = (from x in Local.ToList()
                    where ids.Contains(x.Id)
                    select x).ToList();

                for (var index = 0; index < ids.Count(); index++)
                {
                    result[ids.ElementAt(index)] = entities
                        .FirstOrDefault(x => x.Id == ids.ElementAt(index));
                }
            }
            return result;
        }

        /// <inheritdoc />
        public IDictionary<long, T> Find(IEnumerable<long> ids)
        {
            // Loading first puts the matching rows into Local; without this step FindLocal would
            // see only entities that were already tracked.
            Set
                .Where(x => ids.Contains(x.Id))
                .Load();
            return FindLocal(ids);
        }

        /// <inheritdoc />
        public Task<T> FindAsync(long id)
            => Set.FindAsync(id).AsTask();

        /// <inheritdoc />
        public async Task<IDictionary<long, T>> FindAsync(IEnumerable<long> ids)
        {
            await Set
                .Where(x => ids.Contains(x.Id))
                .LoadAsync();
            return FindLocal(ids);
        }
        
        /// <inheritdoc />
        public void Remove(long id)
        {
            // Find looks in the tracker before querying the database, so an unsaved added entity
            // can also be removed here.
            var entity = Set.Find(id);
            Set.Remove(entity);
        }

        /// <inheritdoc />
        public void Remove(Expression<Func<T, bool>> query)
            => Set
                .Where(query)
                .ToList()
                .ForEach(x => Set.Remove(x));

        /// <inheritdoc />
        public void Remove(T entity)
            => Set.Remove(entity);

        /// <inheritdoc />
        public void RemoveRange(IEnumerable<T> entities)
            => Set.RemoveRange(entities);

        /// <inheritdoc />
        public bool Any(Expression<Func<T, bool>> query)
        {
            // The expression is compiled and run in memory over tracked entities; the database is
            // queried only when none of them matches.
            if (Local.Any(query.Compile()))
                return true;

            return Store.Any(query);
        }

        /// <inheritdoc />
        public Task<bool> AnyAsync(Expression<Func<T, bool>> query)
        {
            if (Local.Any(query.Compile()))
                return Task.FromResult(true);

            return Store.AnyAsync(query);
        }

        /// <inheritdoc />
        public EntityEntry<T> Entry(T entity)
            => Context.Entry(entity);

        /// <inheritdoc />
        public IEnumerable<T> Find(Expression<Func<T, bool>> query)
        {
            Set
                .Where(query)
                .Load();
            // The result is a lazy filter over Local, so it is evaluated again each time it is
            // enumerated.
            return Set.Local.Where(query.Compile());
        }

        /// <inheritdoc />
        public async Task<IEnumerable<T>> FindAsync(Expression<Func<T, bool>> query)
        {
            await Set
                .Where(query)
                .LoadAsync();
            return Set.Local.Where(query.Compile());
        }

        /// <inheritdoc />
        public T FirstOrDefault(Expression<Func<T, bool>> query)
        {
            // A tracked match is preferred; the database is queried only when no tracked entity
            // matches.
            var testResult = Set.Local.FirstOrDefault(query.Compile());
            return testResult ?? Set
                       .FirstOrDefault(query);
        }

        /// <inheritdoc />
        public Task<T> FirstOrDefaultAsync(Expression<Func<T, bool>> query)
        {
            var testResult = Set.Local.FirstOrDefault(query.Compile());
            return testResult != null
                ? Task.FromResult(testResult)
                : Set
                    .FirstOrDefaultAsync(query);
        }
    }
}
