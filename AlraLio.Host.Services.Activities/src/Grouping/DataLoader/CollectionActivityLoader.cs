/*
 * Batches the loading of collection items. Every GetItemsAsync call within one data-loader context
 * shares a batch loader that is named by the method. As a result, a single LoadItemsAsync call
 * fills the Items of all collections requested together. For example, three collections in one
 * response cause one repository call rather than three.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.DataLoader;
using GraphQL.Types;

using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Domain.Activities.Grouping.Repositories;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Grouping.DataLoader
{
    public class CollectionActivityLoader : EntityLoader<CollectionActivity>, ICollectionActivityLoader
    {
        public CollectionActivityLoader(IRepository<CollectionActivity> repository, IDataLoaderContextAccessor dataLoader) : base(repository, dataLoader) { }

        public Task<IEnumerable<CollectionItem>> GetItemsAsync(CollectionActivity collection)
        {
            return _dataLoader.Context.GetOrAddBatchLoader<CollectionActivity, IEnumerable<CollectionItem>>(GetKey(nameof(GetItemsAsync)), async (IEnumerable<CollectionActivity> toLoad) =>
            {
                await _repository.LoadItemsAsync(toLoad.ToArray());
                // The items are read from each entity's Items property after the repository call,
                // so LoadItemsAsync must populate them on those same instances.
                return toLoad.ToDictionary(key => key, value => value.Items.AsEnumerable());
            }).LoadAsync(collection).GetResultAsync();
        }
    }
}
