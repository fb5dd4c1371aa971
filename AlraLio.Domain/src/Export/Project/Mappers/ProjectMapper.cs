using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Dtos.Activities.CSharpCode;
using AlraLio.Dtos.Activities.Headers;
using AlraLio.Dtos.Activities.Projects;

namespace AlraLio.Domain.Export.Project.Mappers
{
    /// <summary>
    /// Provides methods to build DTOs from grouped graph project nodes.
    /// </summary>
    public class ProjectMapper : IProjectMapper
    {
        /// <summary>
        /// Builds a GraphProjectActivityDto from a grouped set of nodes and a representative node.
        /// </summary>
        /// <param name="group">Grouped graph nodes.</param>
        /// <param name="representative">Representative node to extract project data.</param>
        /// <returns>GraphProjectActivityDto populated with nodes, edges, resources, and header info.</returns>
        public GraphProjectActivityDto BuildProject(IGrouping<long, GraphProjectNode> group, GraphProjectNode representative)
        {
            // Every project-level field is read from the representative node; the group supplies
            // only the node, edge and resource collections, so the representative is expected to
            // belong to the same project as the group.
            return new GraphProjectActivityDto
            {
                Id = representative.Project.Id,
                Version = representative.Project.Version,
                Description = representative.Project.Description,
                FinalizeResourcesOnFinish = representative.Project.FinalizeResourcesOnFinish,
                IgnoreResultOnResourcesFinish = representative.Project.IgnoreResultOnResourcesFinish,
                RootNode = BuildRootNode(group, representative),
                RootNodeUid = representative.Project.RootNodeUid,
                Nodes = BuildNodes(group),
                Edges = BuildEdges(group),
                Resources = BuildResources(group),
                GarbageCollectorResources = BuildGarbageCollectorResources(group),
                Header = new ActivityHeaderDto
                {
                    Id = representative.Project.ActivityHeader.Id,
                    DisplayName = representative.Project.ActivityHeader.DisplayName,
                }
            };
        }

        /// <summary>
        /// Finds and builds the root node DTO.
        /// </summary>
        public GraphProjectNodeDto BuildRootNode(IGrouping<long, GraphProjectNode> group, GraphProjectNode representative)
        {
            // Returns the first node whose Uid equals the project's RootNodeUid; if none matches,
            // the result is null while RootNodeUid is still exported.
            var root = group.FirstOrDefault(n => n.Uid == representative.Project.RootNodeUid);
            if (root != null)
            {
                // The fields copied here are the same ones BuildNodes copies, so the root also
                // shows up in Nodes as a separate DTO.
                return new GraphProjectNodeDto
                {
                    Uid = root.Uid,
                    ActivityId = root.ActivityId,
                    ActivityParametersJson = root.ActivityParametersJson,
                    UiParametersJson = root.UiParametersJson,
                    IgnoreResult = root.IgnoreResult
                };
            }
            return null;
        }

        /// <summary>
        /// Builds a list of node DTOs from the provided group.
        /// </summary>
        public List<GraphProjectNodeDto> BuildNodes(IEnumerable<GraphProjectNode> group)
        {
            return group.Select(n => new GraphProjectNodeDto
            {
                Uid = n.Uid,
                ActivityId = n.ActivityId,
                ActivityParametersJson = n.ActivityParametersJson,
                UiParametersJson = n.UiParametersJson,
                IgnoreResult = n.IgnoreResult
            }).ToList();
        }

        /// <summary>
        /// Builds a list of edge DTOs from the source edges of nodes.
        /// </summary>
        public List<GraphProjectEdgeDto> BuildEdges(IEnumerable<GraphProjectNode> group)
        {
            // Edges are taken only from each node's SourceEdges, so every edge is emitted once, by
            // its source node; edges whose source lies outside the group are left out.
            return group
                .SelectMany(n => n.SourceEdges)
                .Select(edge => new GraphProjectEdgeDto
                {
                    Uid = edge.Uid,
                    SourceNodeUid = edge.SourceNodeUid,
                    TargetNodeUid = edge.TargetNodeUid,
                    Delay = edge.Delay,
                    InterruptionCode = edge.InterruptionCode == null ? null : new CSharpScriptDto { Source = edge.InterruptionCode.Source },
                    Condition = (GraphProjectEdgeConditionDto)edge.Condition
                })
                .ToList();
        }

        /// <summary>
        /// Builds a list of resource DTOs from the provided group.
        /// </summary>
        public List<GraphProjectResourceDto> BuildResources(IEnumerable<GraphProjectNode> group)
        {
            // Resources are gathered from the provider side only, so a resource is listed once per
            // providing node in the group.
            return group
                .SelectMany(n => n.ProvideResources)
                .Select(resource => new GraphProjectResourceDto
                {
                    Uid = resource.Uid,
                    ProviderNodeUid = resource.ProviderNodeUid,
                    ConsumerNodeUid = resource.ConsumerNodeUid,
                })
                .ToList();
        }

        /// <summary>
        /// Builds a list of garbage collector resource DTOs from the provided group.
        /// </summary>
        public List<GraphProjectGarbageCollectorResourceDto> BuildGarbageCollectorResources(IEnumerable<GraphProjectNode> group)
        {
            // This walks the same ProvideResources as BuildResources and keeps only resources with
            // a cleanup entry, so this list is a subset of the exported resources, linked back
            // through ProjectResourceUid.
            return group
                .SelectMany(n => n.ProvideResources)
                .Where(r => r.GarbageCollectorResource != null)
                .Select(r => new GraphProjectGarbageCollectorResourceDto
                {
                    Uid = r.GarbageCollectorResource.Uid,
                    ProjectResourceUid = r.GarbageCollectorResource.ProjectResourceUid,
                    IgnoreResult = r.GarbageCollectorResource.IgnoreResult,
                    CanDispose = r.GarbageCollectorResource.CanDispose
                })
                .ToList();
        }
    }
}
