/*
 * Loader contract for graph project nodes. It extends entity loading with two asynchronous
 * lookups: one for the resources a node consumes and one for those it provides.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Project.DataLoader
{
    internal interface IGraphProjectNodeLoader : IEntityLoader<GraphProjectNode>
    {
        Task<IEnumerable<GraphProjectResource>> LoadConsumeResourcesAsync(GraphProjectNode node);
        Task<IEnumerable<GraphProjectResource>> LoadProvideResourcesAsync(GraphProjectNode node);
    }
}
