/*
 * Runs a test project as a walk through a graph. Starting at the root node, each node's activity
 * is built and run and its result recorded. The outgoing edge that matches the result, optionally
 * gated by compiled C# edge code, picks the next node until none is left. A shared resource
 * collection carries outputs and JSON resources from one node to later ones, and nested actions
 * relay their progress and status through this action's events. Progress is scaled against the
 * graph's longest path, and returning to a node rolls progress back to its first visit. After the
 * walk, an overall status is derived, and coverage files are copied or awaited.
 */
using OpenQA.Selenium;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using AlraLio.Business.Contracts.CodeCoverage;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Core.Common.Core;
using AlraLio.Core.Common.Utils;
using AlraLio.Core.Contracts;
using AlraLio.Engine.Common;

namespace AlraLio.Business.Contracts
{
    [DataContract]
    public class TestProjectAction : AlraLioActionBase
    {
        /// <summary>
        /// Percent reached when the current node started. It is the base for scaling a running
        /// child's progress and is restored when a node is revisited.
        /// </summary>
        private int _percentageCompletion = 0;
        /// <summary>
        /// Node count of the longest path from GetTotalLevelsOfRoot, used as the progress
        /// denominator; it is at least 1.
        /// </summary>
        private int _totalActivities = 0;
        [DataMember]
        public TestPlanDto TestProject { get; set; }
        /// <summary>
        /// Any exception in the walk becomes a Failed project result whose log is the exception
        /// message plus any inner message. This includes cancellation and a failed last step.
        /// Per-node results collected so far are still returned as children.
        /// </summary>
        public override TestResult DoWork(IEnumerable<IResourceExchange> resourceExchange, CancellationToken cancellationToken)
        {
            var executedCount = 0;
            var testPlanResults = new TestPlanResult<TestResult>();
            var testStatus = TestStatusEnum.Success;

            string testProjectLog = string.Empty;
            var testPath = new AlraLioQueue<TestResult>();
            // Maps each node id to the progress and executed count recorded when that node was
            // first reached, so a loop back to it can restore them.
            var nodeCompletionTracking = new Dictionary<int, PercentageManager>();
            try
            {
                if (TestProject.Root == null)
                    throw new InvalidOperationException("Este Projeto não contém nenhuma atividade para ser executada.");

                var node = TestProject.Root;
                _totalActivities = GetTotalLevelsOfRoot(node);

                while (node != null)
                {
                    var action = this.GetAction(node, TestProject.ProductId);
                    // The node's JSON resource joins the shared collection before the node runs,
                    // so this node and later ones can see it.
                    var jsonResource = AddJsonResource(node, resourceExchange);

                    cancellationToken.ThrowIfCancellationRequested();

                    // This must run before the Add below. On a revisit it clears the map;
                    // otherwise adding the same node id again would throw.
                    CalculatePercentCompletion(nodeCompletionTracking, node.Id, ref executedCount);
                    nodeCompletionTracking.Add(node.Id, new PercentageManager(_percentageCompletion, executedCount));

                    var startedAt = DateTime.Now;
                    var nodeResult = DoWork(action, node.ActivityEntityBase.Name, node.UsedResources, resourceExchange, jsonResource, cancellationToken);

                    nodeResult.StartedAt = startedAt;
                    nodeResult.FinishedAt = DateTime.Now;

                    testPlanResults.Add(nodeResult);

                    // Nodes flagged to ignore their result still appear among the child results
                    // but play no part in the final status.
                    if (!node.NodeProperty.IgnoreResult)
                        testPath.Enqueue(nodeResult);

                    AddResourceExchange(resourceExchange, action, node);

                    var edge = GetNextEdge(node, nodeResult.TestStatus);

                    // A null edge, or edge code that returns false, leaves node null and ends the
                    // loop.
                    node = ExecuteEdgeCode(edge, resourceExchange, testPlanResults, cancellationToken) ? edge?.Target : null;
                    // Example: with 4 levels, finishing the first node gives 1*100/4 = 25 percent
                    // and the second gives 50.
                    _percentageCompletion = (++executedCount * 100) / _totalActivities;
                    OnActivityCompletion(new ActivityCompletionEventArgs(_percentageCompletion));
                }

                testStatus = GetFinalTestResult(testPath, out testProjectLog);
            }
            catch (Exception ex)
            {
                testStatus = TestStatusEnum.Failed;
                testProjectLog = ex.Message + ex.InnerException?.Message;
            }
            finally
            {
                // Progress is reported as 100 at the end whether the walk finished or threw.
                OnActivityCompletion(new ActivityCompletionEventArgs(100));
            }

            // Coverage handling runs even after a failed walk. If it throws, its message is
            // appended to the log and the project is marked Failed.
            if (!TryCopyCodeCoverage(resourceExchange, testStatus, cancellationToken, out Exception copyException))
            {
                testProjectLog += copyException.Message;
                testStatus = TestStatusEnum.Failed;
            }

            return new TestResult(testStatus, TestProject.Id, TestProject.Name, testProjectLog)
            {
                HasChildResults = true,
                TestResults = testPlanResults.ToArray(),
                ActivityType = GetType().Name
            };
        }
        
        /// <summary>
        /// On a revisit, the recorded percent and count replace the current ones. The whole map is
        /// then cleared so each node can be recorded again on the new pass. The rolled-back percent
        /// is reported after a one-second pause.
        /// </summary>
        private void CalculatePercentCompletion(Dictionary<int, PercentageManager> nodeCompletionTracking, int nodeId, ref int executedCount)
        {
            if (nodeCompletionTracking.ContainsKey(nodeId))
            {
                var nodeTracking = nodeCompletionTracking[nodeId];
                _percentageCompletion = nodeTracking.Percentage;
                executedCount = nodeTracking.QtdActivities;

                nodeCompletionTracking.Clear();

                Thread.Sleep(1000);
                OnActivityCompletion(new ActivityCompletionEventArgs(_percentageCompletion));
            }
        }

        private TestProjectEdgeAgent GetNextEdge(TestProjectNodeAgent node, TestStatusEnum testStatus)
        {
            // Takes the first edge whose condition equals the status, or a catch-all edge whose
            // condition has the Success, Failed and Warning flags all set. With no match it
            // returns null and the walk stops.
            return node.TestProjectEdges.FirstOrDefault(x => (x.Condition == testStatus) || ((x.Condition.HasFlag(TestStatusEnum.Success) && x.Condition.HasFlag(TestStatusEnum.Failed) && x.Condition.HasFlag(TestStatusEnum.Warning))));
        }

        /// <summary>
        /// Only the last non-ignored result decides failure. A Failed last step throws, and
        /// DoWork's catch turns this into a Failed project with this message. A Warning last step
        /// gives Warning, and so does a successful last step after any earlier Failed or Warning
        /// step; otherwise the result is Success.
        /// </summary>
        private TestStatusEnum GetFinalTestResult(AlraLioQueue<TestResult> testPath, out string testProjectLog)
        {
            if (testPath.Last().TestStatus == TestStatusEnum.Failed)
                throw new Exception($"Erro ao executar atividade Id: {testPath.Last().ActivityId} [{testPath.Last().ActivityName}] do plano de testes.{Environment.NewLine}");

            if (testPath.Last().TestStatus == TestStatusEnum.Warning)
            {
                testProjectLog = "Alerta na execução. A última atividade foi executada como alerta.";
                return TestStatusEnum.Warning;
            }

            if (testPath.Last().TestStatus == TestStatusEnum.Success && testPath.Any(x => x.TestStatus == TestStatusEnum.Failed || x.TestStatus == TestStatusEnum.Warning))
            {
                testProjectLog = "Alerta na execução. Alguma(s) atividade(s) executaram com alerta no meio da execução do projeto.";
                return TestStatusEnum.Warning;
            }

            testProjectLog = "O Projeto de Testes foi executado com sucesso.";
            return TestStatusEnum.Success;
        }

        private IJsonResource AddJsonResource(TestProjectNodeAgent node, IEnumerable<IResourceExchange> resourceExchange)
        {
            // Returns null, adding nothing, when the node has no properties or an empty JSON
            // string.
            if (string.IsNullOrEmpty(node.NodeProperty?.JsonResource))
                return null;

            // The resource is tagged with the activity id and node id, the same pair used later to
            // select resources by node. The shared collection is cast to List to append it.
            var jsonRes = new TestJsonResource
            {
                Id = node.ActivityEntityBase.Id,
                NodeId = node.Id,
                JsonResource = node.NodeProperty.JsonResource
            };

            (resourceExchange as List<IResourceExchange>).Add(jsonRes);

            return jsonRes;
        }
        /// <summary>
        /// Catches every exception from resource selection or from the action and turns it into a
        /// Failed result carrying the project id and the activity name.
        /// </summary>
        private TestResult DoWork(AlraLioActionBase action, string activityName, IEnumerable<TestProjectNodeAgent> resourcesToUse, IEnumerable<IResourceExchange> resourceExchange, IJsonResource customJsonResource, CancellationToken cancellationToken)
        {
            try
            {
                // When the node names specific source nodes, the action gets only resources whose
                // activity id and node id both match one of them, plus the node's JSON resource.
                // Otherwise it gets the whole shared collection.
                if (resourcesToUse.Any())
                {
                    var resources = resourceExchange.Where(x => resourcesToUse.Any(y => y.ActivityEntityBase.Id == x.Id && y.Id == x.NodeId));
                    if (!resources.Any())
                        throw new InvalidOperationException($"Recurso específico selecionado para a atividade {action.GetType().Name} não foi encontrado pelo projeto de testes.");

                    var resList = new List<IResourceExchange>();
                    resList.AddRange(resources);

                    if (customJsonResource != null)
                        resList.Add(customJsonResource);

                    var result = action.DoWork(resList, cancellationToken);
                    // After the action runs, each resource in the list that is not yet in the
                    // shared collection, matched by id and node id, is published to it.
                    foreach (var resource in resList)
                    {
                        var containsResource = resourceExchange.Any(x => x.Id == resource.Id && x.NodeId == resource.NodeId);

                        if (!containsResource)
                            (resourceExchange as List<IResourceExchange>).Add(resource);
                    }

                    return result;
                }

                return action.DoWork(resourceExchange, cancellationToken);
            }
            catch (Exception ex)
            {
                return new TestResult(TestStatusEnum.Failed, TestProject.Id, activityName, ex.Message);
            }
        }
        /// <summary>
        /// Builds the node's action and copies this action's run context to it. The chain of
        /// enclosing project ids is copied in order and this project's id is appended, which marks
        /// nested projects as not top level. Subscribing to the child's events relays its status
        /// and scaled progress through this action.
        /// </summary>
        private AlraLioActionBase GetAction(TestProjectNodeAgent node, int productId)
        {
            var action = node.ActivityEntityBase.GetTypeByActivity(productId);
            action.NodeId = node.Id;
            action.Id = node.ActivityEntityBase.Id;
            action.IsRunningUnderSchedule = this.IsRunningUnderSchedule;
            action.IsCodeCoverage = this.IsCodeCoverage;
            action.ScheduleId = this.ScheduleId;
            action.Product = this.Product;
            action.ProductVersion = this.ProductVersion;
            this.TestProjectIds.ToList().ForEach(x => action.TestProjectIds.Enqueue(x));
            action.TestProjectIds.Enqueue(this.Id);

            action.ActivityCompletion += Action_ActivityCompletion;
            action.ActivityStatus += Action_ActivityStatus;

            OnActivityStatus(new ActivityStatusEventArgs($"Atividade {action.GetType().Name} iniciada."));
            return action;
        }

        private void AddResourceExchange(IEnumerable<IResourceExchange> resourceExchange, AlraLioActionBase action, TestProjectNodeAgent node)
        {
            // An action that itself implements IResourceExchange is published after it runs. It is
            // tagged with its activity and node ids so later nodes can select it.
            if (action is IResourceExchange itemResource)
            {
                itemResource.Id = node.ActivityEntityBase.Id;
                itemResource.NodeId = node.Id;
                (resourceExchange as List<IResourceExchange>).Add(itemResource);
            }
        }
        private void Action_ActivityStatus(object sender, ActivityStatusEventArgs e)
        {
            OnActivityStatus(e);
        }

        /// <summary>
        /// Returns true, letting the walk follow the edge, when there is no edge or no code.
        /// Otherwise the code is compiled against GetAssemblyReferences. Compiler errors, or the
        /// lack of a TestProjectEdgeActionBase subclass, throw and end the walk as Failed. The
        /// instance receives the edge id and sees the shared resources and all results so far; its
        /// DoWork return value decides whether the walk continues.
        /// </summary>
        private bool ExecuteEdgeCode(TestProjectEdgeAgent edge, IEnumerable<IResourceExchange> resourceExchange, IEnumerable<TestResult> testsResults, CancellationToken cancellationToken)
        {
            if (edge == null)
                return true;

            if (string.IsNullOrEmpty(edge.EdgeProperty.CSharpCode))
                return true;

            OnActivityStatus(new ActivityStatusEventArgs("Compilando o código C# da ligação..."));
            var codeProvider = new AlraLioCodeProvider(true, new[] { edge.EdgeProperty.CSharpCode });

            var compiledCode = codeProvider.Compile(out string text, out string fileLocation, out string fileContent, GetAssemblyReferences());

            if (codeProvider.HasErrors)
                throw new Exception(codeProvider.CompilerErrors);

            var ti = compiledCode.CompiledAssembly.GetTypes().FirstOrDefault(ty => ty.IsSubclassOf(typeof(TestProjectEdgeActionBase)));
            if (ti == null)
                throw new NotFoundException("Não foi encontrado nenhuma classe que herde de TestProjectEdgeActionBase para a execução do código C#.");

            // Activator.CreateInstance needs the type to have a public parameterless constructor.
            TestProjectEdgeActionBase testProjectEdgeAction = (TestProjectEdgeActionBase)Activator.CreateInstance(ti);
            testProjectEdgeAction.EdgeId = edge.Id;

            OnActivityStatus(new ActivityStatusEventArgs("Executando o código C# da ligação..."));
            return testProjectEdgeAction.DoWork(resourceExchange, testsResults, cancellationToken);
        }

        /// <summary>
        /// File paths of the assemblies given to the edge code compiler, so edge code can use these
        /// types, including Json.NET, data and XML types.
        /// </summary>
        private static string[] GetAssemblyReferences()
        {
            return new[] {
                typeof(IResourceExchange).Assembly.Location,
                typeof(AlraLioActionBase).Assembly.Location,
                typeof(TestResult).Assembly.Location,
                typeof(NotFoundException).Assembly.Location,
                typeof(IWindowsRegistryEngine).Assembly.Location,
                typeof(System.Data.IDbConnection).Assembly.Location,
                typeof(System.Xml.Serialization.IXmlSerializable).Assembly.Location,
                typeof(Newtonsoft.Json.JsonConvert).Assembly.Location,
                typeof(System.Xml.Linq.XElement).Assembly.Location
            };
        }

        private void Action_ActivityCompletion(object sender, ActivityCompletionEventArgs e)
        {
            // Scales a child's own 0 to 100 progress into this node's share. Example: 4 levels
            // give an integer share of 25. A child at 50 percent, while this node started at 25,
            // reports 25*50/100 + 25 = 37.5.
            var totalPerc = 100 / _totalActivities;

            var percentageCompleted = ((totalPerc * e.PercentageCompleted) / 100f) + _percentageCompletion;
            OnActivityCompletion(new ActivityCompletionEventArgs(percentageCompleted));
        }

        /// <summary>
        /// Counts the nodes on the longest edge path from the root as depth + 1. Example: root to B
        /// to C gives depth 2 and 3 levels.
        /// </summary>
        private int GetTotalLevelsOfRoot(TestProjectNodeAgent root)
        {
            var depth = GetMaxDepth(root, new Dictionary<int, int>());
            return depth + 1;
        }

        /// <summary>
        /// Memoized depth search. A node with no edges has depth 0, and every other node stores its
        /// largest child depth plus one. A node is stored with 0 before its children are visited,
        /// so a cycle back to it returns 0 instead of recursing endlessly.
        /// </summary>
        private int GetMaxDepth(TestProjectNodeAgent root, Dictionary<int, int> runningPath)
        {
            if (!root.TestProjectEdges.Any())
            {
                return 0;
            }

            if (runningPath.ContainsKey(root.Id))
                return (runningPath[root.Id]);

            runningPath.Add(root.Id, 0);

            var maxLevel = 0;
            foreach (var edgeChildren in root.TestProjectEdges)
            {
                var level = GetMaxDepth(edgeChildren.Target, runningPath) + 1;
                maxLevel = Math.Max(maxLevel, level);
            }

            runningPath[root.Id] = maxLevel;
            return maxLevel;
        }

        /// <summary>
        /// Turns any coverage exception into a false return plus the exception, so the caller can
        /// keep its result and append the message.
        /// </summary>
        private bool TryCopyCodeCoverage(IEnumerable<IResourceExchange> resources, TestStatusEnum testStatus, CancellationToken token, out Exception exception)
        {
            exception = null;
            try
            {
                CopyCodeCoverage(resources, testStatus, token);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        private void CopyCodeCoverage(IEnumerable<IResourceExchange> resources, TestStatusEnum testStatus, CancellationToken token)
        {
            // Coverage is handled only when it is enabled and the project is top level, meaning it
            // has no enclosing project ids.
            if (IsCodeCoverage && !TestProjectIds.Any())
            {
                ManageCodeCoverageFiles(resources, (process, coverageResource) =>
                {
                    ICodeCoverageUpdate updateCodeCoverage = new CodeCoverageUpdate(process, coverageResource);
                    try
                    {
                        // On success, the coverage file is copied under a name built from the
                        // product version and this project's id. Otherwise the code waits for the
                        // OpenCover process to end. In both cases the local coverage file is
                        // deleted, and any error is rethrown with a prefix.
                        if (testStatus == TestStatusEnum.Success)
                        {
                            var fileName = "PTF2_" + ProductVersion.Version + "_" + Id.ToString() + ".xml";
                            updateCodeCoverage.CopyCoverageFileToDefaultServer(fileName, token);
                        }
                        else
                        {
                            updateCodeCoverage.WaitProcessToFinish(coverageResource.OpenCoverPid, token);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Erro no processo de cobertura. " + ex.Message);
                    }
                    finally
                    {
                        updateCodeCoverage.TryDeleteFile(coverageResource.CodeCoverageFile);
                    }
                });
            }
        }

        /// <summary>
        /// Pairs each process resource with the first coverage resource that has coverage and whose
        /// application id equals the process id. Processes with no match are skipped.
        /// </summary>
        public void ManageCodeCoverageFiles(IEnumerable<IResourceExchange> resources, Action<IProcessResource, ICodeCoverageResource> action)
        {
            var processes = resources.OfType<IProcessResource>();
            var coverageResources = resources.OfType<ICodeCoverageResource>();

            foreach (var process in processes)
            {
                var coverageResource = coverageResources.FirstOrDefault(c => c.HasCodeCoverage && c.ApplicationId == process.ProcessId);

                if (coverageResource != null)
                {
                    action(process, coverageResource);
                }
            }
        }
    }
}
