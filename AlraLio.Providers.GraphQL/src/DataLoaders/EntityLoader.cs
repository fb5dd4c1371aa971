/*
 * Holds the repository and data loader accessor that the loader for one entity type works with,
 * and builds keys that are unique per entity type.
 */
using GraphQL.DataLoader;
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Repositories;

namespace AlraLio.Providers.GraphQL.DataLoaders
{
    public partial class EntityLoader<T> : IEntityLoader<T>
        where T : Entity
    {
        protected readonly IRepository<T> _repository;
        protected readonly IDataLoaderContextAccessor _dataLoader;

        /// <summary>
        /// Puts the entity type name before the given text, so an entity type named Order with ById
        /// gives Order.ById.
        /// </summary>
        protected static string GetKey(string sufix) { return typeof(T).Name + "." + sufix; }

        public EntityLoader(IRepository<T> repository, IDataLoaderContextAccessor dataLoader)
        {
            _repository = repository;
            _dataLoader = dataLoader;
        }
    }
}
