/*
 * Walks a project graph one edge at a time and estimates how long such a walk can get. The first
 * call to Next yields a synthetic edge into the root node. Each later call looks at the outgoing
 * edges of the current edge's target node and picks the first whose condition equals the one
 * given, or else the first marked All. When neither exists, Next returns null, marks the walk
 * finished, and any further call throws. GetMaxExpectedIterations walks the same graph depth-first
 * from that synthetic edge and returns the longest path length in edges, cutting off loops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Project.ValueObjects;

namespace AlraLio.Domain.Activities.Project.Iterators
{
    public class GraphProjectExecutionIterator
    {
        private readonly GraphProjectActivity _project;
        private bool _iterationFinished;
        private GraphProjectEdge _currentEdge;

        public GraphProjectExecutionIterator(GraphProjectActivity project)
        {
            _project = project ?? throw new ArgumentNullException(nameof(project));
        }

        public GraphProjectEdge Next(GraphProjectEdgeCondition condition)
        {
            if (_iterationFinished)
            {
                throw new InvalidOperationException("Iteration is finished");
            }

            if (_currentEdge == null)
            {
                // The first call ignores condition. The root edge is built fresh, with Id -1 and
                // newly generated Guids, and points at RootNode.
                return _currentEdge = GetFirstEdge();
            }

            // A matching condition wins over All even if an All edge comes earlier in the list. A
            // null TargetEdges makes both searches return null and ends the walk.
            _currentEdge = SearchNextEdgeInCondition(_currentEdge.TargetNode.TargetEdges, condition) ?? SearchNextEdgeForAll(_currentEdge.TargetNode.TargetEdges);

            // The null that ends the walk is returned to the caller once, and the next call
            // throws.
            _iterationFinished = _currentEdge == null;

            return _currentEdge;

            #region Private

            static GraphProjectEdge SearchNextEdgeInCondition(IEnumerable<GraphProjectEdge> edgeCollection, GraphProjectEdgeCondition condition)
            {
                return edgeCollection?.FirstOrDefault(x => x.Condition == condition);
            }

            static GraphProjectEdge SearchNextEdgeForAll(IEnumerable<GraphProjectEdge> edgeCollection)
            {
                return edgeCollection?.FirstOrDefault(x => x.Condition == GraphProjectEdgeCondition.All);
            }

            #endregion
        }

        public int GetMaxExpectedIterations()
        {
            var initialEdge = GetFirstEdge();

            // The root edge counts as depth 1. A root with no outgoing edges gives 1, and a chain
            // root→A→B gives 3, since B is reached at depth 3 and has no edges.
            var maxExpectedIterations = GetMaxExpectedIterationsRecursively(initialEdge, 1, new Dictionary<Guid, int>());

            return maxExpectedIterations;
        }

        private GraphProjectEdge GetFirstEdge()
        {
            return new GraphProjectEdge
            {
                Id = -1,
                Uid = Guid.NewGuid(),
                Project = _project,
                ProjectId = _project.Id,
                SourceNodeUid = Guid.NewGuid(),
                TargetNode = _project.RootNode,
                TargetNodeUid = _project.RootNodeUid
            };
        }

        private static int GetMaxExpectedIterationsRecursively(GraphProjectEdge edge, int currentDepth, Dictionary<Guid, int> visitedNode)
        {
            // A node already recorded at this depth or deeper is not walked again, and the current
            // depth is returned as that branch's length.
            if (visitedNode.ContainsKey(edge.TargetNodeUid) && visitedNode[edge.TargetNodeUid] >= currentDepth)
            {
                return currentDepth;
            }

            if (!visitedNode.ContainsKey(edge.TargetNodeUid))
            {
                visitedNode.Add(edge.TargetNodeUid, currentDepth);
            }
            else
            {
                visitedNode[edge.TargetNodeUid] = currentDepth;
            }

            if (!edge.TargetNode.TargetEdges.IsNullOrEmpty())
            {
                var maxDepth = 0;
                // While its branches are walked, the node counts as reached at every depth, so a
                // loop back to it stops there.
                visitedNode[edge.TargetNodeUid] = int.MaxValue;
                foreach (var innerEdge in edge.TargetNode.TargetEdges)
                {
                    var innerEdgeDepth = GetMaxExpectedIterationsRecursively(innerEdge, currentDepth + 1, visitedNode);

                    if (innerEdgeDepth > maxDepth)
                    {
                        maxDepth = innerEdgeDepth;
                    }
                }

                // After its branches, the node stores its deepest branch result rather than its
                // own depth. In a diamond root→A→C, root→B→C, C is first reached at depth 3 and
                // stores 3. Reaching it again from B at depth 3 stops at once, and the result is
                // still 3.
                visitedNode[edge.TargetNodeUid] = maxDepth;

                return maxDepth;
            }


            // A node with no outgoing edges ends its branch at its own depth.
            return currentDepth;
        }
    }
}
