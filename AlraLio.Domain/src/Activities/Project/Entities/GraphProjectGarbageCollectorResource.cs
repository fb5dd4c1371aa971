/*
 * An entity holding a project resource, referenced by ProjectResourceUid, together with the
 * IgnoreResult and CanDispose flags.
 */
using System;
using System.Linq.Expressions;

using AlraLio.Core.Domain.Entities;

namespace AlraLio.Domain.Activities.Project.Entities
{
    public class GraphProjectGarbageCollectorResource : GraphProjectRelatedEntity
    {
        public Guid ProjectResourceUid { get; set; }

        public GraphProjectResource ProjectResource { get; set; }

        public bool IgnoreResult { get; set; }

        public bool CanDispose { get; set; }
    }
}
