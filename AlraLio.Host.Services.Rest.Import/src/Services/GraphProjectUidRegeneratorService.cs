/*
 * Gives a graph project's nodes, edges, resources and garbage-collector entries fresh GUIDs while
 * keeping their cross-references intact. RegenerateUids must handle nodes first, since edges and
 * resources look up their new node Ids in the node mapping. Resources must in turn come before
 * garbage-collector entries, which resolve through the resource mapping. The mappings live on the
 * instance and are never cleared.
 */
using System;
using System.Collections.Generic;
using AlraLio.Dtos.Activities.Projects;
using AlraLio.Host.Services.Rest.Import.Contracts;

namespace AlraLio.Host.Services.Rest.Import.Services
{
    public class GraphProjectUidRegeneratorService : IGraphProjectUidRegeneratorService
    {
        /// <summary>
        /// These maps go from each old node or resource Uid to its new one.
        /// </summary>
        private readonly Dictionary<Guid, Guid> _nodeUidsMapping;
        private readonly Dictionary<Guid, Guid> _resourcesUidsMapping;

        public GraphProjectUidRegeneratorService()
        {
            this._nodeUidsMapping = new Dictionary<Guid, Guid>();
            this._resourcesUidsMapping = new Dictionary<Guid, Guid>();
        }

        public void RegenerateUids(GraphProjectActivityDto input)
        {
            this.RegenerateNodesUids(input);

            this.RegenerateEdgesUids(input.Edges);

            this.RegenerateResourcesUids(input.Resources);

            this.RegenerateGarbageCollectorUids(input.GarbageCollectorResources);
        }

        private void RegenerateNodesUids(GraphProjectActivityDto input)
        {
            foreach (GraphProjectNodeDto node in input.Nodes)
            {
                Guid originalUid = Guid.NewGuid();
                // Dictionary.Add throws when two nodes share a Uid, or when the same instance sees
                // the same old Uid on a second call.
                this._nodeUidsMapping.Add(node.Uid, originalUid);

                // The root node keeps its identity: both the RootNode object and RootNodeUid take
                // the node's new Uid.
                if (input.RootNodeUid == node.Uid)
                {
                    input.RootNode.Uid = originalUid;
                    input.RootNodeUid = originalUid;
                }

                node.Uid = originalUid;
            }
        }

        private void RegenerateEdgesUids(ICollection<GraphProjectEdgeDto> edges)
        {
            foreach (GraphProjectEdgeDto edge in edges)
            {
                edge.Uid = Guid.NewGuid();
                // An edge whose endpoint is not among the nodes throws KeyNotFoundException from
                // the indexer.
                edge.SourceNodeUid = this._nodeUidsMapping[edge.SourceNodeUid];
                edge.TargetNodeUid = this._nodeUidsMapping[edge.TargetNodeUid];
            }
        }

        private void RegenerateResourcesUids(IEnumerable<GraphProjectResourceDto> resources)
        {
            foreach (GraphProjectResourceDto resource in resources)
            {
                Guid originalUid = Guid.NewGuid();
                this._resourcesUidsMapping.Add(resource.Uid, originalUid);
                resource.Uid = originalUid;

                // Consumer and provider nodes must exist in the node mapping, so
                // RegenerateNodesUids has to run first.
                resource.ConsumerNodeUid = this._nodeUidsMapping[resource.ConsumerNodeUid];
                resource.ProviderNodeUid = this._nodeUidsMapping[resource.ProviderNodeUid];
            }
        }

        private void RegenerateGarbageCollectorUids(ICollection<GraphProjectGarbageCollectorResourceDto> garbageCollectorResources)
        {
            foreach (GraphProjectGarbageCollectorResourceDto gcResource in garbageCollectorResources)
            {
                gcResource.Uid = Guid.NewGuid();
                // Garbage-collector entries point at resources, not nodes, and so depend on
                // RegenerateResourcesUids having run.
                gcResource.ProjectResourceUid = this._resourcesUidsMapping[gcResource.ProjectResourceUid];
            }
        }
    }
}
