/*
 * Sets the fields of one graph project edge: its condition, delay, interruption code and the
 * source and target nodes it joins. Each endpoint can be given as a node entity, which also stores
 * the navigation, or as a bare Uid, which is what the copying code uses when only translated Uids
 * are known.
 */
using System;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.CSharpCode.ValueObjects;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Project.ValueObjects;
using AlraLio.Engine.Code;

namespace AlraLio.Domain.Activities.Project.Builders
{
    public class GraphProjectEdgeBuilder : GraphProjectRelatedEntityBuilder<GraphProjectEdge, GraphProjectEdgeBuilder>
    {
        public GraphProjectEdgeBuilder(IEntityBuilderServices<GraphProjectEdge> services) : base(services)
        {
        }

        public GraphProjectEdgeBuilder WithCondition(GraphProjectEdgeCondition condition)
        {
            Instance.Condition = condition;
            return this;
        }

        public GraphProjectEdgeBuilder WithInterruptionCode(ICodeInput code)
        {
            Instance.InterruptionCode = code;
            return this;
        }

        /// <summary>
        /// The script is created here, so the caller only sets its members; the result replaces any
        /// interruption code set earlier.
        /// </summary>
        public GraphProjectEdgeBuilder WithCSharpInterruptionCode(Action<CSharpScript> setter)
        {
            var script = new CSharpScript();
            setter.Invoke(script);
            return WithInterruptionCode(script);
        }

        public GraphProjectEdgeBuilder WithDelay(int? delay)
        {
            Instance.Delay = delay;
            return this;
        }

        /// <summary>
        /// Stores both the navigation and the node's Uid; calling WithSourceNodeUid alone changes
        /// the Uid and leaves SourceNode as it was.
        /// </summary>
        public GraphProjectEdgeBuilder WithSourceNode(GraphProjectNode node)
        {
            Instance.SourceNode = node;
            return WithSourceNodeUid(node.Uid);
        }
        public GraphProjectEdgeBuilder WithSourceNodeUid(Guid uid)
        {
            Instance.SourceNodeUid = uid;
            return this;
        }

        public GraphProjectEdgeBuilder WithTargetNode(GraphProjectNode node)
        {
            Instance.TargetNode = node;
            return WithTargetNodeUid(node.Uid);
        }
        public GraphProjectEdgeBuilder WithTargetNodeUid(Guid uid)
        {
            Instance.TargetNodeUid = uid;
            return this;
        }
    }
}
