/*
 * Gives an EF Core change-tracker entry for a graph project activity three yes/no checks on
 * whether its Edges, Nodes or Resources collection is already loaded, each passing its navigation
 * selector to the shared IsCollectionLoaded extension.
 */
using Microsoft.EntityFrameworkCore.ChangeTracking;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Project.Entities;

namespace AlraLio.Domain.Activities.Project.Repositories
{
    public static class GraphProjectActivityEntryExtensions
    {
        public static bool EdgesAreLoaded(this EntityEntry<GraphProjectActivity> entry)
        {
            return entry.IsCollectionLoaded(x => x.Edges);
        }

        public static bool NodesAreLoaded(this EntityEntry<GraphProjectActivity> entry)
        {
            return entry.IsCollectionLoaded(x => x.Nodes);
        }

        public static bool ResourcesAreLoaded(this EntityEntry<GraphProjectActivity> entry)
        {
            return entry.IsCollectionLoaded(x => x.Resources);
        }
    }
}
