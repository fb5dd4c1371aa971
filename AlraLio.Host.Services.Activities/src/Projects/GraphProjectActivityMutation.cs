/*
 * Maps the GraphQL "data" argument of the graph project create and update mutations onto a
 * GraphProjectActivityBuilder. The generic base class runs the mutation and calls BuildActivity
 * with the request context and a builder. This override reads the argument as a
 * GraphProjectActivityDto and copies into the builder the top-level flags and root node uid, then
 * the nodes, edges, resources and garbage collector resources. Each collection is filled by its
 * With...New call followed by one With... callback per DTO item, and each resource finds its
 * garbage collector link within the same DTO.
 */
using GraphQL;
using System.Linq;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Activities.CSharpCode.ValueObjects;
using AlraLio.Domain.Activities.Project.Builders;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Auth.Services;
using AlraLio.Dtos.Activities.Projects;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Projects.Inputs;
using AlraLio.Host.Services.Activities.Projects.Types;

namespace AlraLio.Host.Services.Activities.Projects
{
    [ActivityMutation("graphProject", "Actividades de projeto em grafo")]
    internal class GraphProjectActivityMutation : CreateAndUpdateActivityMutation<GraphProjectActivity,
        GraphProjectActivityBuilder, GraphProjectActivityType, GraphProjectActivityInput>
    {
        /// <summary>
        /// Name of the GraphQL argument that BuildActivity reads the DTO from.
        /// </summary>
        private const string ACTIVITY_ARG = "data";
        
        public GraphProjectActivityMutation(
            IActivityMutationServices<GraphProjectActivity, GraphProjectActivityBuilder> services, 
            IAuthContextAccessor authAccessor) : base (services, authAccessor){}
        
        protected override void BuildActivity(IResolveFieldContext<object> context, GraphProjectActivityBuilder builder)
        {
            var data = context.GetArgument<GraphProjectActivityDto>(ACTIVITY_ARG);

            builder.WithFinalizeResourcesOnFinish(data.FinalizeResourcesOnFinish);
            builder.WithIgnoreResultOnResourcesFinish(data.IgnoreResultOnResourcesFinish);
            builder.WithRootNodeUid(data.RootNodeUid);

            // Each collection's With...New call comes before its items are added. A null Nodes
            // list makes ToList throw ArgumentNullException.
            builder.WithNewNodes();
            data.Nodes.ToList().ForEach(item => builder.WithNewNode(node => 
            {
                node.WithUid(item.Uid);
                node.WithActivityId(item.ActivityId);
                node.WithActivityParametersJson(item.ActivityParametersJson);
                node.WithUiParametersJson(item.UiParametersJson);
                node.WithIgnoreResult(item.IgnoreResult);
            }));
            
            builder.WithNewEdges();
            data.Edges.ToList().ForEach(item => builder.WithNewEdge(edge =>
            {
                edge.WithUid(item.Uid);
                // The DTO condition is cast to the domain enum, and a cast between enums maps by
                // underlying numeric value, so both enums must keep the same numeric values.
                edge.WithCondition((AlraLio.Domain.Activities.Project.ValueObjects.GraphProjectEdgeCondition)item.Condition);
                edge.WithDelay(item.Delay);
                edge.WithSourceNodeUid(item.SourceNodeUid);
                edge.WithTargetNodeUid(item.TargetNodeUid);

                // Interruption code is attached only when a script object is present and its
                // Source is not empty or whitespace. Otherwise the edge is built without one.
                if (item.InterruptionCode != null && !string.IsNullOrWhiteSpace(item.InterruptionCode.Source))
                    edge.WithCSharpInterruptionCode(x => x.Source = item.InterruptionCode.Source);
            }));
            
            builder.WithNewResources();
            data.Resources.ToList().ForEach(item => builder.WithNewResource(resource =>
            {
                resource.WithUid(item.Uid);
                resource.WithConsumerNodeUid(item.ConsumerNodeUid);
                resource.WithProviderNodeUid(item.ProviderNodeUid);
                
                //Obtem a uid do recurso garbageCollector
                var garbageCollector = data.GarbageCollectorResources.FirstOrDefault(x => x.ProjectResourceUid == item.Uid);
                // This is a linear search per resource, and if several entries share the
                // ProjectResourceUid the first one wins. For example, resource A with an entry
                // {Uid G, ProjectResourceUid A} gets link G, and with no match no link is set.
                if (garbageCollector != null)
                    resource.WithGarbageCollectorResourceUid(garbageCollector.Uid);        
            }));

            builder.WithNewGarbageCollectorResources();
            // The same garbage collector entries are also built as entities of their own, each
            // carrying the back reference to its project resource.
            data.GarbageCollectorResources.ToList().ForEach(item => builder.WithNewGarbageCollectorResource(garbageCollectorResource =>
            {
                garbageCollectorResource.WithUid(item.Uid);
                garbageCollectorResource.WithProjectResourceUid(item.ProjectResourceUid);
                garbageCollectorResource.WithIgnoreResult(item.IgnoreResult);
                garbageCollectorResource.WithCanDispose(item.CanDispose);
            }));
        }
    }
}
