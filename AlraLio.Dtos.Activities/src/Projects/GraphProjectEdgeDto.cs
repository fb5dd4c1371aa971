/*
 * Links a source node Uid to a target node Uid with a condition, a nullable delay and a script;
 * Condition's zero default matches no member.
 */
using System;
using AlraLio.Dtos.Activities.CSharpCode;

namespace AlraLio.Dtos.Activities.Projects
{
    public class GraphProjectEdgeDto
    {
        public Guid Uid { get; set; }

        public Guid SourceNodeUid { get; set; }

        public Guid TargetNodeUid { get; set; }

        public GraphProjectEdgeConditionDto Condition { get; set; }

        public int? Delay { get; set; }

        public CSharpScriptDto InterruptionCode { get; set; }
    }
}
