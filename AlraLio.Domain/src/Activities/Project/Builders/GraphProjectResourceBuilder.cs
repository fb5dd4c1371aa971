/*
 * Sets the fields of a graph project resource: the node that provides it, the node that consumes
 * it, and the Uid of the garbage-collector record that handles it. The project and Uid come from
 * the base builder, and each node can be given as an entity, which also stores the navigation, or
 * as a bare Uid.
 */
using System;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Project.Entities;

namespace AlraLio.Domain.Activities.Project.Builders
{
    public class GraphProjectResourceBuilder : GraphProjectRelatedEntityBuilder<GraphProjectResource, GraphProjectResourceBuilder>
    {
        public GraphProjectResourceBuilder(IEntityBuilderServices<GraphProjectResource> services) : base(services)
        {
        }

        public GraphProjectResourceBuilder WithConsumerNode(GraphProjectNode node)
        {
            Instance.ConsumerNode = node;
            return WithConsumerNodeUid(node.Uid);
        }
        public GraphProjectResourceBuilder WithConsumerNodeUid(Guid uid)
        {
            Instance.ConsumerNodeUid = uid;
            return this;
        }

        public GraphProjectResourceBuilder WithProviderNode(GraphProjectNode node)
        {
            Instance.ProviderNode = node;
            return WithProviderNodeUid(node.Uid);
        }
        public GraphProjectResourceBuilder WithProviderNodeUid(Guid uid)
        {
            Instance.ProviderNodeUid = uid;
            return this;
        }

        public GraphProjectResourceBuilder WithGarbageCollectorResourceUid(Guid uid)
        {
            // GarbageCollectorResourceUid is nullable. This setter always stores a value, so a
            // resource keeps the new entity's initial value only when the setter is never called.
            var garbageCollectorResourceUid = new Guid?(uid);
            Instance.GarbageCollectorResourceUid = garbageCollectorResourceUid;
            return this;
        }
    }
}
