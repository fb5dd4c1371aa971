/*
 * Rejects, by throwing ValidationException, a test plan flagged ExecuteIC whose node graph holds a
 * WinFormRecord activity, either directly or inside a nested test plan, unless its
 * quality-dashboard entry exists and its average execution time is at most ten minutes. The node
 * graph is first flattened by a depth-first walk keyed by node Guid. The activity repository then
 * gives each node's activity type. Nested test plans are loaded from the test plan repository and
 * handed to the nodes checker service. MEF creates a new instance for each import.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using AlraLio.Business.Contracts.Activities.TestPlan.Services;
using AlraLio.Common.Contracts.WebDtos;
using AlraLio.Core.Common.Exceptions;
using AlraLio.Data.Contracts;
using AlraLio.Data.Contracts.RepositoryInterfaces;

namespace AlraLio.Business.Managers.Services.Activities.TestPlan
{
    [Export(typeof(ITestPlanExecutionAverageTimeValidatorService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TestPlanExecutionAverageTimeValidatorService: ITestPlanExecutionAverageTimeValidatorService
    {
        /// <summary>
        /// The limit is inclusive: an average of exactly 00:10:00 passes, and 00:10:01 fails
        /// because the comparison below is a strict greater-than.
        /// </summary>
        public const Int32 MAX_EXECUTION_AVERAGE_IN_MINUTES = 10;
        private readonly ITestPlanNodesCheckerService _testPlanNodesCheckerService;
        private readonly IActivityEntityBaseRepository _activityEntityBaseRepository;
        private readonly ITestPlanRepository _testPlanRepository;
        private readonly IQualityDashboardRepository _qualityDashboardRepository;

        [ImportingConstructor]
        public TestPlanExecutionAverageTimeValidatorService(
            ITestPlanNodesCheckerService testPlanNodesCheckerService,
            IActivityEntityBaseRepository activityEntityBaseRepository,
            ITestPlanRepository testPlanRepository,
            IQualityDashboardRepository qualityDashboardRepository)
        {
            _testPlanNodesCheckerService = testPlanNodesCheckerService ?? throw new ArgumentNullException(nameof(testPlanNodesCheckerService));
            _activityEntityBaseRepository = activityEntityBaseRepository ?? throw new ArgumentNullException(nameof(activityEntityBaseRepository));
            _testPlanRepository = testPlanRepository ?? throw new ArgumentNullException(nameof(testPlanRepository));
            _qualityDashboardRepository = qualityDashboardRepository ?? throw new ArgumentNullException(nameof(qualityDashboardRepository));
        }
        
        public void ThrowIfItIsTaggedAndCantRunOnIC(TestPlanWeb testPlan)
        {
            // Because && short-circuits, the WinForms scan and all its repository lookups run only
            // for plans flagged ExecuteIC.
            if (testPlan.ExecuteIC && HasWinFormsNodes(testPlan.Root))
            {
                var qualityDashboardInfoFromTestProject =
                    _qualityDashboardRepository.GetQualityDashboardItemFromTestPlan(testPlan.Id);

                // A WinForms plan with no dashboard entry has no recorded average yet, so it is
                // rejected outright.
                if (qualityDashboardInfoFromTestProject is null)
                {
                    throw new ValidationException("É necessário executar o projeto WinForms pelo menos uma vez para marcá-lo para execução na CT.");
                }

                // ExecutionAverage is a string. For example "00:12:30" parses to 12.5 minutes and
                // fails the limit. A string TimeSpan.Parse can't read throws FormatException
                // instead of ValidationException.
                var executionAverage2 =
                    TimeSpan.Parse(qualityDashboardInfoFromTestProject.ExecutionAverage);

                if (executionAverage2 > TimeSpan.FromMinutes(MAX_EXECUTION_AVERAGE_IN_MINUTES))
                {
                    throw new ValidationException("Projetos WinForms com a execução média acima de 10 minutos não poderão ser executados na CT. Refatore o projeto, reduzindo o tempo médio para que ele possa ser executado."); 
                }
            }
        }

        private Boolean HasWinFormsNodes(TestProjectNodeWeb rootNode)
        {
            var nodes = new System.Collections.Generic.Dictionary<String, TestProjectNodeWeb>();

            LoadAllNodes(rootNode, nodes);

            // The plan's own nodes are checked first, and nested test plans are loaded from the
            // repository only when none of those nodes is a WinFormRecord.
            if (HasAnyWinFormsNode(nodes))
            {
                return true;
            }

            var testPlanNodes = GetAllNodesWithActivityType(nodes, typeof(AlraLio.Business.Entities.TestPlan));

            foreach (var testPlanNode in testPlanNodes)
            {
                // Returns at the first nested plan containing WinForms, so later nested plans are
                // not loaded.
                var testPlan = _testPlanRepository.Get(testPlanNode.ActivityId);

                if (TestPlanHasAnyWinFormsNode(testPlan))
                {
                    return true;
                }
            }

            return false;
        }

        private void LoadAllNodes(
            TestProjectNodeWeb currentNode, 
            System.Collections.Generic.Dictionary<String, TestProjectNodeWeb> nodes)
        {
            if (currentNode == null)
                return;

            // Skipping Guids already recorded keeps each node once, even when several edges reach
            // it, and ends the recursion on cyclic edges.
            if (nodes.ContainsKey(currentNode.Guid))
                return;

            nodes.Add(currentNode.Guid, currentNode);

            // A node with null edges is a leaf, and the walk simply stops there.
            if (currentNode.TestProjectEdges != null)
            {
                foreach (var edge in currentNode.TestProjectEdges)
                    LoadAllNodes(edge.Target, nodes);
            }
        }

        private Boolean HasAnyWinFormsNode(
            System.Collections.Generic.Dictionary<String, TestProjectNodeWeb> nodes)
        {
            var winFormsNodes = GetAllNodesWithActivityType(
                nodes,
                typeof(AlraLio.Business.Entities.WinFormRecord));

            return winFormsNodes.Any();
        }

        private System.Collections.Generic.IEnumerable<TestProjectNodeWeb> GetAllNodesWithActivityType
            (System.Collections.Generic.Dictionary<String, TestProjectNodeWeb> nodes,
            Type type)
        {
            // The query is deferred: GetActivityType is called once per node only when it is
            // enumerated. Any() stops at the first match, while the foreach over nested test plans
            // visits every node.
            return nodes
                .Where(n => _activityEntityBaseRepository.GetActivityType(n.Value.ActivityId) == type)
                .Select(n => n.Value);
        }

        /// <summary>
        /// Delegates the search inside a loaded nested plan to the nodes checker service, asking
        /// for the WinFormRecord type.
        /// </summary>
        private Boolean TestPlanHasAnyWinFormsNode(AlraLio.Business.Entities.TestPlan testPlan)
        {
            return _testPlanNodesCheckerService.HasActivityType(
                typeof(AlraLio.Business.Entities.WinFormRecord),
                testPlan);
        }
    }
}
