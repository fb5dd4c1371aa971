/*
 * Loader contract for graph project activities. On top of inherited entity loading, it fetches a
 * project's nodes, edges, resources and garbage-collector resources, each through its own
 * asynchronous call that takes the project activity.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Project.DataLoader
{
    internal interface IGraphProjectActivityLoader : IEntityLoader<GraphProjectActivity>
    {
        Task<IEnumerable<GraphProjectNode>> LoadNodesAsync(GraphProjectActivity proj);
        Task<IEnumerable<GraphProjectEdge>> LoadEdgesAsync(GraphProjectActivity proj);
        Task<IEnumerable<GraphProjectResource>> LoadResourcesAsync(GraphProjectActivity proj);
        Task<IEnumerable<GraphProjectGarbageCollectorResource>> LoadGarbageCollectorResourcesAsync(GraphProjectActivity proj);
    }
}
