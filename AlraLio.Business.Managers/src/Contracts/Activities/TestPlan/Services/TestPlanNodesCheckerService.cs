/*
 * Answers whether a test plan contains an activity of a given type by walking its node graph
 * depth-first. HasActivityType hands the plan to CanFindActivityType, which enters VerifyNodes for
 * the plan's Root. VerifyNodes calls back into CanFindActivityType for each node's activity, so
 * plans nested inside nodes are searched too, each with its own visited-node set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using AlraLio.Business.Entities;

namespace AlraLio.Business.Contracts.Activities.TestPlan.Services
{
    /// <summary>
    /// Serviço de verificação dos nodos do plano de teste.
    /// </summary>
    [Export(typeof(ITestPlanNodesCheckerService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TestPlanNodesCheckerService : ITestPlanNodesCheckerService
    {
        /// <summary>
        /// Verifica se atividade de teste ja existe no plano de teste.
        /// </summary>
        public bool HasActivityType(Type activityType, AlraLio.Business.Entities.TestPlan testPlan)
        {
            return CanFindActivityType(testPlan, activityType);
        }

        /// <summary>
        /// Procura atividade no plano de teste
        /// </summary>
        private bool CanFindActivityType(AlraLio.Business.Entities.ActivityEntityBase activity, Type typeToVerify)
        {
            // Types are compared exactly, so a subclass of typeToVerify does not match; activity
            // must be non-null because GetType is called on it.
            Type currentType = activity.GetType();

            // Only an exact TestPlan descends into its nodes, and on no match it still falls
            // through, so asking for typeof(TestPlan) returns true for the plan itself.
            if (currentType == typeof(AlraLio.Business.Entities.TestPlan))
            {
                var testPlan = (AlraLio.Business.Entities.TestPlan)activity;
                bool isTestable = VerifyNodes(testPlan.Root, typeToVerify);

                if (isTestable)
                    return true;
            }

            return currentType == typeToVerify;
        }

        /// <summary>
        /// Percorre os nodos do plano de teste
        /// </summary>
        private bool VerifyNodes(AlraLio.Business.Entities.TestProjectNode node, Type typeToVerify, Dictionary<int, AlraLio.Business.Entities.TestProjectNode> trackRecursiveNodes = null)
        {
            // The visited set is created on the first call for a plan and passed down, so one set
            // covers the whole walk of that plan.
            if (trackRecursiveNodes == null)
                trackRecursiveNodes = new Dictionary<int, AlraLio.Business.Entities.TestProjectNode>();

            // Nodes are tracked by Id, so a cycle such as A -> B -> A stops at the second A with
            // false, a node reachable by two paths is checked once, and two nodes sharing an Id
            // count as one.
            if (trackRecursiveNodes.ContainsKey(node.Id))
                return false;

            trackRecursiveNodes.Add(node.Id, node);

            var containsActivity = CanFindActivityType(node.ActivityEntityBase, typeToVerify);
            if (containsActivity)
                return true;

            if (node.TestProjectEdges != null)
            {
                // The first edge whose subtree matches ends the search, and later edges are not
                // visited.
                foreach (var edge in node.TestProjectEdges)
                {
                    containsActivity = VerifyNodes(edge.Target, typeToVerify, trackRecursiveNodes);
                    if (containsActivity)
                        return true;
                }
            }

            return false;
        }

    }
}
