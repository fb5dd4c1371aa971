/*
 * Batches loading of a project node's consumed and provided resources through the GraphQL
 * DataLoader context, so many nodes in one batch cost one database query per collection kind. Both
 * methods work the same way. They pick the nodes whose collection is not yet loaded and load those
 * with an Include query, which fills the tracked nodes. They then answer every node with its own
 * collection.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.DataLoader;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;
using AlraLio.Core.Domain.Repositories;

namespace AlraLio.Host.Services.Activities.Project.DataLoader
{
    internal class GraphProjectNodeLoader : EntityLoader<GraphProjectNode>,
        IGraphProjectNodeLoader
    {
        public GraphProjectNodeLoader(IRepository<GraphProjectNode> repository,
            IDataLoaderContextAccessor dataLoader)
            : base(repository, dataLoader)
        {
        }

        public Task<IEnumerable<GraphProjectResource>> LoadConsumeResourcesAsync(
            GraphProjectNode node)
        {
            // The loader is stored under a key built by GetKey from this method's name.
            // LoadAsync(node) queues the node into the pending batch, and GetResultAsync completes
            // once that batch runs.
            return _dataLoader.Context.GetOrAddBatchLoader<GraphProjectNode, IEnumerable<GraphProjectResource>>(GetKey(nameof(LoadConsumeResourcesAsync)),
                async (IEnumerable<GraphProjectNode> nodes) =>
                {
                    // The result is deferred and is enumerated when the query below is built. For
                    // nodes A, B and C, where B's collection is already loaded, only the ids of A
                    // and C are queried.
                    var pendingIds = nodes
                        .Select(x => _repository.Entry(x))
                        .Where(x => x.Collection(y => y.ConsumeResources).IsLoaded == false)
                        .Select(x => x.Entity.Id);

                    // LoadAsync returns no rows, but the loaded entities are tracked, so Entity
                    // Framework fills ConsumeResources on the node instances already tracked with
                    // those ids.
                    await _repository.Store
                        .Where(x => pendingIds.Contains(x.Id))
                        .Include(x => x.ConsumeResources)
                        .LoadAsync();

                    // Every batched node gets an entry read from its navigation property, so nodes
                    // that were already loaded are answered from memory.
                    var result = new Dictionary<GraphProjectNode, IEnumerable<GraphProjectResource>>();
                    foreach (var item in nodes)
                        result[item] = item.ConsumeResources;

                    return result;
                }).LoadAsync(node).GetResultAsync();
        }

        public Task<IEnumerable<GraphProjectResource>> LoadProvideResourcesAsync(
            GraphProjectNode node)
        {
            // This follows the same steps as LoadConsumeResourcesAsync, but for ProvideResources
            // and under its own key.
            return _dataLoader.Context.GetOrAddBatchLoader<GraphProjectNode, IEnumerable<GraphProjectResource>>(GetKey(nameof(LoadProvideResourcesAsync)),
                async (IEnumerable<GraphProjectNode> nodes) =>
                {
                    var pendingIds = nodes
                        .Select(x => _repository.Entry(x))
                        .Where(x => x.Collection(y => y.ProvideResources).IsLoaded == false)
                        .Select(x => x.Entity.Id);

                    await _repository.Store
                        .Where(x => pendingIds.Contains(x.Id))
                        .Include(x => x.ProvideResources)
                        .LoadAsync();

                    var result = new Dictionary<GraphProjectNode, IEnumerable<GraphProjectResource>>();
                    foreach (var item in nodes)
                        result[item] = item.ProvideResources;

                    return result;
                }).LoadAsync(node).GetResultAsync();
        }
    }
}
