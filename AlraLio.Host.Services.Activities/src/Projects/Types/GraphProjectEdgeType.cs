/*
 * Defines the GraphQL output type for an edge of a graph project. Scalar fields are read straight
 * from the entity. The sourceNode and targetNode fields return the navigation property when it is
 * already loaded, and otherwise fetch the node by its uid through the injected node loader.
 */
using System.Threading.Tasks;
using GraphQL.Types;
using AlraLio.Domain.Activities.Code.ValueObject;
using AlraLio.Domain.Activities.CSharpCode.ValueObjects;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Project.ValueObjects;
using AlraLio.Host.Services.Activities.CSharpCode.Types;
using AlraLio.Host.Services.Activities.Project.DataLoader;

namespace AlraLio.Host.Services.Activities.Projects.Types
{
    internal class GraphProjectEdgeType : ObjectGraphType<GraphProjectEdge>
    {
        public GraphProjectEdgeType(IGraphProjectEntityLoader<GraphProjectNode> nodes)
        {
            Name = typeof(GraphProjectEdge).Name;

            Field<IdGraphType, System.Guid>().Name("uid").Resolve(x => x.Source.Uid);
            Field<EnumerationGraphType<GraphProjectEdgeCondition>>().Name("condition").Resolve(x => x.Source.Condition);
            Field<IntGraphType, int?>().Name("delay").Resolve(x => x.Source.Delay);
            Field<IdGraphType, System.Guid>().Name("sourceNodeUid").Resolve(x => x.Source.SourceNodeUid);
            // The as cast yields null when InterruptionCode is not a CSharpScript, and the field
            // then resolves to null.
            Field<CSharpScriptType>().Name("interruptionCode").Resolve(x => x.Source.InterruptionCode as CSharpScript);

            // Task.FromResult wraps an already loaded node so that both branches return a task,
            // and the loader is skipped in that case.
            Field<GraphProjectNodeType, GraphProjectNode>().Name("sourceNode")
                .ResolveAsync(context => context.Source.SourceNode != null
                    ? Task.FromResult(context.Source.SourceNode)
                    : nodes.LoadByUidAsync(context.Source.SourceNodeUid));

            Field<IdGraphType, System.Guid>().Name("targetNodeUid").Resolve(x => x.Source.TargetNodeUid);
            Field<GraphProjectNodeType, GraphProjectNode>().Name("targetNode")
                .ResolveAsync(context => context.Source.TargetNode != null
                    ? Task.FromResult(context.Source.TargetNode)
                    : nodes.LoadByUidAsync(context.Source.TargetNodeUid));
        }
    }
}
