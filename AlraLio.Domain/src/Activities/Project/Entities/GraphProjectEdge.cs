/*
 * A directed edge of a project graph between two nodes given by Uid. It carries a condition that
 * defaults to All, optional interruption code and an optional Delay. The engine waits Delay
 * seconds before the target runs, unless Delay is null or 0.
 */
using System;
using System.Text.Json.Serialization;

using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Project.ValueObjects;
using AlraLio.Engine.Code;

namespace AlraLio.Domain.Activities.Project.Entities
{
    public class GraphProjectEdge : GraphProjectRelatedEntity
    {
        public GraphProjectEdgeCondition Condition { get; set; } = GraphProjectEdgeCondition.All;

        public ICodeInput InterruptionCode { get; set; }

        public int? Delay { get; set; }

        public Guid SourceNodeUid { get; set; }

        public virtual GraphProjectNode SourceNode { get; set; }

        public Guid TargetNodeUid { get; set; }

        public virtual GraphProjectNode TargetNode { get; set; }
    }
}
