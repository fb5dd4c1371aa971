/*
 * Sets the fields of a garbage-collector record in a graph project: the Uid of the project
 * resource it handles and the IgnoreResult and CanDispose flags. The project and Uid come from the
 * shared base builder, and each setter returns this builder so calls can be chained.
 */
using System;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Project.Entities;

namespace AlraLio.Domain.Activities.Project.Builders
{
    public class GraphProjectGarbageCollectorResourceBuilder : GraphProjectRelatedEntityBuilder<GraphProjectGarbageCollectorResource, GraphProjectGarbageCollectorResourceBuilder>
    {
        public GraphProjectGarbageCollectorResourceBuilder(IEntityBuilderServices<GraphProjectGarbageCollectorResource> services) : base(services)
        {
        }

        public GraphProjectGarbageCollectorResourceBuilder WithProjectResourceUid(Guid uid)
        {
            Instance.ProjectResourceUid = uid;
            return this;
        }

        public GraphProjectGarbageCollectorResourceBuilder WithIgnoreResult(bool ignoreResult)
        {
            Instance.IgnoreResult = ignoreResult;
            return this;
        }

        public GraphProjectGarbageCollectorResourceBuilder WithCanDispose(bool canDispose)
        {
            Instance.CanDispose = canDispose;
            return this;
        }
    }
}
