/*
 * Loader contract for collection activities. Besides the entity loading it inherits, it
 * asynchronously fetches the items that belong to a given collection.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Grouping.DataLoader
{
    public interface ICollectionActivityLoader : IEntityLoader<CollectionActivity>
    {
        Task<IEnumerable<CollectionItem>> GetItemsAsync(CollectionActivity collection);
    }
}
