/*
 * Batches per-project loading of four child collections for GraphQL resolvers: edges, nodes,
 * resources and garbage-collector resources. Each public method gets or creates a named batch
 * loader in the shared data loader context, queues its one project and awaits that project's
 * result. Every batch function follows the same steps: collect distinct ids, eagerly load one
 * navigation collection for those projects, then map each queued project to that collection.
 */
using GraphQL;
using GraphQL.DataLoader;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Project.DataLoader
{
    internal class GraphProjectActivityLoader : EntityLoader<GraphProjectActivity>, IGraphProjectActivityLoader
    {
        public GraphProjectActivityLoader(IRepository<GraphProjectActivity> projects, 
            IDataLoaderContextAccessor dataLoader)
            : base(projects, dataLoader) { }
        

        /// <summary>
        /// GetOrAddBatchLoader reuses the loader already added under the same key, so calls from
        /// many resolvers in one execution share a single loader. Its lambda then runs once for all
        /// their queued projects.
        /// </summary>
        public Task<IEnumerable<GraphProjectEdge>> LoadEdgesAsync(GraphProjectActivity proj) =>
            _dataLoader.Context.GetOrAddBatchLoader<GraphProjectActivity, IEnumerable<GraphProjectEdge>>(GetKey("LoadEdgesAsync"),
                    async (IEnumerable<GraphProjectActivity> projects) =>
                    {
                        // Distinct shortens the id list when a project is queued twice; for
                        // example, ids 4, 4 and 7 query only for 4 and 7.
                        var ids = projects.Select(x => x.Id).Distinct().ToArray();
                        // LoadAsync runs the query but returns no rows. The Include lets EF Core
                        // fill Edges on the entities the context tracks, and the loop below reads
                        // Edges from the incoming project objects, not from a query result.
                        await _repository.Store
                            .Where(x => ids.Contains(x.Id))
                            .Include(x => x.Edges)
                            .LoadAsync();

                        // Keyed by the project object, so lookups use the entity's equality; a
                        // project queued twice just rewrites its entry.
                        var result = new Dictionary<GraphProjectActivity, IEnumerable<GraphProjectEdge>>();
                        foreach (var project in projects)
                        {
                            result[project] = project.Edges;
                        }

                        return result;
                    }).LoadAsync(proj).GetResultAsync();

        /// <summary>
        /// Same batching as LoadEdgesAsync, with its own key and the Nodes collection.
        /// </summary>
        public Task<IEnumerable<GraphProjectNode>> LoadNodesAsync(GraphProjectActivity proj) =>
            _dataLoader.Context.GetOrAddBatchLoader<GraphProjectActivity, IEnumerable<GraphProjectNode>>(GetKey("LoadNodesAsync"),
                    async (IEnumerable<GraphProjectActivity> projects) =>
                    {
                        var ids = projects.Select(x => x.Id).Distinct().ToArray();
                        await _repository.Store
                            .Where(x => ids.Contains(x.Id))
                            .Include(x => x.Nodes)
                            .LoadAsync();

                        var result = new Dictionary<GraphProjectActivity, IEnumerable<GraphProjectNode>>();
                        foreach (var project in projects)
                        {
                            result[project] = project.Nodes;
                        }

                        return result;
                    }).LoadAsync(proj).GetResultAsync();

        /// <summary>
        /// Same batching again, for the Resources collection.
        /// </summary>
        public Task<IEnumerable<GraphProjectResource>> LoadResourcesAsync(GraphProjectActivity proj) =>
            _dataLoader.Context.GetOrAddBatchLoader<GraphProjectActivity, IEnumerable<GraphProjectResource>>(GetKey("LoadResourcesAsync"),
                    async (IEnumerable<GraphProjectActivity> projects) =>
                    {
                        var ids = projects.Select(x => x.Id).Distinct().ToArray();
                        await _repository.Store
                            .Where(x => ids.Contains(x.Id))
                            .Include(x => x.Resources)
                            .LoadAsync();

                        var result = new Dictionary<GraphProjectActivity, IEnumerable<GraphProjectResource>>();
                        foreach (var project in projects)
                        {
                            result[project] = project.Resources;
                        }

                        return result;
                    }).LoadAsync(proj).GetResultAsync();

        /// <summary>
        /// Same batching again, for the GarbageCollectorResources collection.
        /// </summary>
        public Task<IEnumerable<GraphProjectGarbageCollectorResource>> LoadGarbageCollectorResourcesAsync(GraphProjectActivity proj) =>
            _dataLoader.Context.GetOrAddBatchLoader<GraphProjectActivity, IEnumerable<GraphProjectGarbageCollectorResource>>(GetKey("LoadGarbageCollectorResourcesAsync"),
                    async (IEnumerable<GraphProjectActivity> projects) =>
                    {
                        var ids = projects.Select(x => x.Id).Distinct().ToArray();
                        await _repository.Store
                            .Where(x => ids.Contains(x.Id))
                            .Include(x => x.GarbageCollectorResources)
                            .LoadAsync();

                        var result = new Dictionary<GraphProjectActivity, IEnumerable<GraphProjectGarbageCollectorResource>>();
                        foreach (var project in projects)
                        {
                            result[project] = project.GarbageCollectorResources;
                        }

                        return result;
                    }).LoadAsync(proj).GetResultAsync();
    }
}
