/*
 * Defines the GraphQL output type for a graph project activity on top of the fields of the generic
 * ActivityType. Scalar flags are mapped straight from the entity, and the root node uid is exposed
 * as an ID. The edges, nodes, resources and garbage collector resources are each resolved
 * asynchronously through IGraphProjectActivityLoader, keyed by the source activity, so a list is
 * fetched only when a query selects it.
 */
using System.Collections.Generic;
using GraphQL.Types;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Activities.Project.DataLoader;

namespace AlraLio.Host.Services.Activities.Projects.Types
{
    internal class GraphProjectActivityType : ActivityType<GraphProjectActivity>
    {
        public GraphProjectActivityType(IActivityTypeServices<GraphProjectActivity> services, IGraphProjectActivityLoader loader,
            IActivityLoader activityLoader) : base(services, activityLoader)
        {
            // The schema type name is the CLR class name, "GraphProjectActivity".
            Name = typeof(GraphProjectActivity).Name;
            
            // Field with a property expression infers both the field name and its GraphQL type
            // from the property.
            Field(x => x.FinalizeResourcesOnFinish);
            Field(x => x.IgnoreResultOnResourcesFinish);
            Field<IdGraphType, System.Guid>().Name("RootNodeUid").Resolve(x => x.Source.RootNodeUid);
            
            Field<ListGraphType<GraphProjectEdgeType>, IEnumerable<GraphProjectEdge>>()
                .Name("Edges").ResolveAsync(context => loader.LoadEdgesAsync(context.Source));

            Field<ListGraphType<GraphProjectNodeType>, IEnumerable<GraphProjectNode>>()
                .Name("Nodes").ResolveAsync(context => loader.LoadNodesAsync(context.Source));

            Field<ListGraphType<GraphProjectResourceType>, IEnumerable<GraphProjectResource>>()
                .Name("Resources").ResolveAsync(context => loader.LoadResourcesAsync(context.Source));
         
            Field<ListGraphType<GraphProjectGarbageCollectorResourceType>, IEnumerable<GraphProjectGarbageCollectorResource>>()
                .Name("GarbageCollectorResources").ResolveAsync(context => loader.LoadGarbageCollectorResourcesAsync(context.Source));
        }
    }
}
