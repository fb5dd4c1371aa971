/*
 * Resolves related project entities by Uid through a per-type GraphQL batch loader, so all Uids
 * queued in one dispatch are fetched with a single repository call.
 */
using GraphQL;
using GraphQL.DataLoader;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Project.Entities;

namespace AlraLio.Host.Services.Activities.Project.DataLoader
{
    internal class GraphProjectEntityLoader<T> : IGraphProjectEntityLoader<T>
        where T : GraphProjectRelatedEntity
    {
        /// <summary>
        /// Static per closed generic type, so each T has its own key; for example, a T named Foo
        /// uses "Foo.ByUid", and different entity types never share a batch.
        /// </summary>
        private static readonly string _byUid = $"{typeof(T).Name}.ByUid";
        private readonly IRepository<T> _repository;
        private readonly IDataLoaderContextAccessor _dataLoader;

        public GraphProjectEntityLoader(IRepository<T> repository,
            IDataLoaderContextAccessor dataLoader)
        {
            _repository = repository;
            _dataLoader = dataLoader;
        }

        public Task<T> LoadByUidAsync(Guid uid) =>
            _dataLoader.Context.GetOrAddBatchLoader(
                _byUid,
                new Func<IEnumerable<Guid>, Task<IDictionary<Guid, T>>>(GetManyByUidAsync)).LoadAsync(uid).GetResultAsync();

        private Task<IDictionary<Guid, T>> GetManyByUidAsync(IEnumerable<Guid> uids)
        {
            var types = _repository.Find(x => uids.Contains(x.Uid)).ToList();

            var result = new Dictionary<Guid, T>();
            foreach (var uid in uids)
            {
                // A Uid with no match maps to null, because T is a class and FirstOrDefault
                // returns its default.
                result[uid] = types.FirstOrDefault(x => x.Uid == uid);
            }
            return Task.FromResult<IDictionary<Guid, T>>(result);
        }
    }
}
