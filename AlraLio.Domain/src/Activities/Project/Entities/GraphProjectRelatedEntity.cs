/*
 * Base for graph project entities: a Guid Uid, by which nodes, edges and resources refer to each
 * other, plus the owning project.
 */
using System;

using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Project.Contracts;

namespace AlraLio.Domain.Activities.Project.Entities
{
    public abstract class GraphProjectRelatedEntity : Entity, IGraphProjectRelated
    {
        public Guid Uid { get; set; }

        public long ProjectId { get; set; }

        public virtual GraphProjectActivity Project { get; set; }
    }
}
