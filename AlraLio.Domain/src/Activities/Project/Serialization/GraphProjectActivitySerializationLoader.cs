/*
 * Prepares a graph project activity for serialization by pulling its whole graph from the database
 * in one query, then queuing the activities held by its nodes in the load context. It is built
 * with the project repository, which must not be null, and LoadProperties is called once per
 * instance.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Serialization;

namespace AlraLio.Domain.Activities.Project.Serialization
{
    public class GraphProjectActivitySerializationLoader
    {
        private readonly IRepository<GraphProjectActivity> _projects;

        public GraphProjectActivitySerializationLoader(IRepository<GraphProjectActivity> projects)
        {

            _projects = projects ?? throw new ArgumentNullException(nameof(projects));
        }

        public void LoadProperties(GraphProjectActivity instance, SerializationLoadContext context)
        {
            // One query brings the header, edges with both end nodes, nodes with their activity,
            // resources and edges, resources with consumer and provider, and garbage-collector
            // resources down to their provider node; results reach instance only through tracking
            // fix-up.
            _projects.Store.Where(x => x.Id == instance.Id)

                .Include(x => x.ActivityHeader)
                .Include(x => x.Edges).ThenInclude(x => x.SourceNode)
                .Include(x => x.Edges).ThenInclude(x => x.TargetNode)
                .Include(x => x.Nodes).ThenInclude(x => x.Activity)
                .Include(x => x.Nodes).ThenInclude(x => x.ConsumeResources)
                .Include(x => x.Nodes).ThenInclude(x => x.ProvideResources)
                .Include(x => x.Nodes).ThenInclude(x => x.TargetEdges)
                .Include(x => x.Nodes).ThenInclude(x => x.SourceEdges)
                .Include(x => x.Resources).ThenInclude(x => x.ConsumerNode)
                .Include(x => x.Resources).ThenInclude(x => x.ProviderNode)
                .Include(x => x.GarbageCollectorResources).ThenInclude(x => x.ProjectResource).ThenInclude(x => x.ProviderNode)
                .Load();

            // Reads Nodes as filled by the query above and enqueues each node's Activity on the
            // context.
            instance.Nodes.Select(x => x.Activity).ToList()
                .ForEach(item => { context.Enqueue(item); });

        }
    }
}
