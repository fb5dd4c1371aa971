/*
 * Models a project as a graph: nodes joined by edges, with one node chosen as the start by its
 * Guid, plus the resources the project provides or depends on and per-resource garbage-collector
 * settings. RootNode is not stored; it is looked up in Nodes by RootNodeUid each time it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Activities.Contracts;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Project.Serialization;
using AlraLio.Domain.Activities.Serialization;
using AlraLio.Engine.Activities.Meta;

namespace AlraLio.Domain.Activities.Project.Entities
{
    [ActivityType("Project.Graph", "Projeto em grafo")]
    [ActivitySerializationLoader(typeof(GraphProjectActivitySerializationLoader))]
    public class GraphProjectActivity : Activity, IActivityWithCustomResources, IActivityWithCustomParameters
    {
        public const bool DEFAULT_FINALIZERESOURCESONFINISH = true;
        public const bool DEFAULT_IGNORERESULTONRESOURCESFINISH = false;

        public Guid RootNodeUid { get; set; }

        [ActivityProperty(Ignore = true)]
        public GraphProjectNode RootNode => Nodes?.FirstOrDefault(x => x.Uid == RootNodeUid);

        public virtual ICollection<GraphProjectEdge> Edges { get; set; }

        public virtual ICollection<GraphProjectNode> Nodes { get; set; }

        public virtual ICollection<GraphProjectResource> Resources { get; set; }

        public virtual ICollection<GraphProjectGarbageCollectorResource> GarbageCollectorResources { get; set; }

        public bool IgnoreResultOnResourcesFinish { get; set; }

        /// <summary>
        /// New instances start with this set, and the garbage-collector iterator checks it before
        /// disposing resources that have no garbage-collector entry.
        /// </summary>
        public bool FinalizeResourcesOnFinish { get; set; } = DEFAULT_FINALIZERESOURCESONFINISH;
    }
}
