/*
 * Loads a graph project activity's navigation collections on demand through its repository. Each
 * method first gets the instance's change-tracker entry and does nothing when the instance is not
 * attached, so a detached instance is left as it is without error. It then loads a collection only
 * when that collection is not yet loaded, so repeat calls skip the database. Load chains all four
 * single-collection loaders.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Project.Entities;

namespace AlraLio.Domain.Activities.Project.Repositories
{
    public static class GraphProjectActivityRepositoryExtensions
    {
        /// <summary>
        /// Order is nodes, edges, resources, then garbage-collector resources; each loader
        /// re-checks attachment itself, so calling one alone works too.
        /// </summary>
        public static void Load(this IRepository<GraphProjectActivity> repository, GraphProjectActivity instance)
        {
            var entry = repository.Entry(instance);

            if (entry.IsAttached())
            {
                repository.LoadNodes(instance);
                repository.LoadEdges(instance);
                repository.LoadResources(instance);
                repository.LoadGarbageCollectorResources(instance);
            }
        }

        public static void LoadNodes(this IRepository<GraphProjectActivity> repository, GraphProjectActivity instance)
        {
            var entry = repository.Entry(instance);

            if (entry.IsAttached())
            {
                var nodes = entry.Collection(x => x.Nodes);

                if (!nodes.IsLoaded)
                {
                    nodes.Load();
                }
            }
        }

        public static void LoadEdges(this IRepository<GraphProjectActivity> repository, GraphProjectActivity instance)
        {
            var entry = repository.Entry(instance);

            if (entry.IsAttached())
            {
                if (!entry.IsCollectionLoaded(x => x.Edges))
                {
                    // Edges are fetched by a query on the store filtered to this Id with Include,
                    // not by the entry's collection loader; the returned rows are discarded and
                    // reach the instance only through change-tracker fix-up onto the attached
                    // entity.
                    repository.Store.Where(x => x.Id == instance.Id).Include(x => x.Edges).Load();
                }
            }
        }

        public static void LoadResources(this IRepository<GraphProjectActivity> repository, GraphProjectActivity instance)
        {
            var entry = repository.Entry(instance);

            if (entry.IsAttached())
            {
                var nodes = entry.Collection(x => x.Resources);

                if (!nodes.IsLoaded)
                {
                    nodes.Load();
                }
            }
        }

        public static void LoadGarbageCollectorResources(this IRepository<GraphProjectActivity> repository, GraphProjectActivity instance)
        {
            var entry = repository.Entry(instance);

            if (entry.IsAttached())
            {
                var nodes = entry.Collection(x => x.GarbageCollectorResources);

                if (!nodes.IsLoaded)
                {
                    nodes.Load();
                }
            }
        }
    }
}
