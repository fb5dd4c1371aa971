/*
 * Exposes a GraphProjectResource as a GraphQL output type that links a consumer node to a provider
 * node. Each end can be read as a bare uid or as a full node shaped by GraphProjectNodeType. The
 * node is taken from the resource when it is already attached, and otherwise loaded by uid through
 * the injected node loader.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Project.Entities;
using GraphQL.Types;
using AlraLio.Host.Services.Activities.Project.DataLoader;

namespace AlraLio.Host.Services.Activities.Projects.Types
{
    internal class GraphProjectResourceType : ObjectGraphType<GraphProjectResource>
    {
        public GraphProjectResourceType(IGraphProjectEntityLoader<GraphProjectNode> nodes)
        {
            Name = typeof(GraphProjectResource).Name;

            Field<IdGraphType, Guid>().Name("uid").Resolve(x => (x.Source as GraphProjectRelatedEntity).Uid);
            Field<IdGraphType, Guid>().Name("consumerNodeUid").Resolve(context => context.Source.ConsumerNodeUid);
            // A consumer node already attached to the resource is wrapped in a completed task,
            // which skips the loader; otherwise it is loaded by ConsumerNodeUid.
            Field<GraphProjectNodeType, GraphProjectNode>().Name("consumerNode").ResolveAsync(context => context.Source.ConsumerNode != null ? Task.FromResult(context.Source.ConsumerNode) : nodes.LoadByUidAsync(context.Source.ConsumerNodeUid));

            Field<IdGraphType, Guid>().Name("providerNodeUid").Resolve(x => x.Source.ProviderNodeUid);
            // The provider node uses the same fallback, keyed by ProviderNodeUid.
            Field<GraphProjectNodeType, GraphProjectNode>().Name("providerNode").ResolveAsync(context => context.Source.ProviderNode != null ? Task.FromResult(context.Source.ProviderNode) : nodes.LoadByUidAsync(context.Source.ProviderNodeUid));
        }
    }
}
