/*
 * A resource passed from a provider node to a consumer node, both given by Uid. It has an optional
 * link, by GarbageCollectorResourceUid, to a garbage collector resource entry.
 */
using System;
using System.Linq.Expressions;

using AlraLio.Core.Domain.Entities;

namespace AlraLio.Domain.Activities.Project.Entities
{
    public class GraphProjectResource : GraphProjectRelatedEntity
    {
        public Guid ConsumerNodeUid { get; set; }

        public virtual GraphProjectNode ConsumerNode { get; set; }

        public Guid ProviderNodeUid { get; set; }

        public virtual GraphProjectNode ProviderNode { get; set; }

        public Guid? GarbageCollectorResourceUid { get; set; }

        public virtual GraphProjectGarbageCollectorResource GarbageCollectorResource { get; set; }
    }
}
