/*
 * Describes a project as a graph of nodes joined by edges that refer to node Uids, plus resources
 * pairing provider and consumer nodes and garbage collector entries that refer to resource Uids.
 * Every collection starts empty. RootNode and RootNodeUid are set independently of each other.
 */
using System;
using System.Collections.Generic;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Dtos.Activities.Projects
{
    public class GraphProjectActivityDto : ActivityDto
    {
        public GraphProjectNodeDto RootNode { get; set; }

        public Guid RootNodeUid { get; set; }

        public bool IgnoreResultOnResourcesFinish { get; set; }

        public ICollection<GraphProjectEdgeDto> Edges { get; set; } = new List<GraphProjectEdgeDto>();

        public ICollection<GraphProjectNodeDto> Nodes { get; set; } = new List<GraphProjectNodeDto>();

        public ICollection<GraphProjectResourceDto> Resources { get; set; } = new List<GraphProjectResourceDto>();

        public ICollection<GraphProjectGarbageCollectorResourceDto> GarbageCollectorResources { get; set; } = new List<GraphProjectGarbageCollectorResourceDto>();

        /// <summary>
        /// Defaults to true, while IgnoreResultOnResourcesFinish defaults to false.
        /// </summary>
        public bool FinalizeResourcesOnFinish { get; set; } = true;
    }
}
