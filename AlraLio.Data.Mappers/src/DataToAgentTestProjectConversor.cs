/*
 * Converts a TestPlan entity graph into a TestPlanDto whose Root is a tree of TestProjectNodeAgent
 * objects. ToNode and ToEdge walk the graph depth-first and record each converted node in
 * _convertedNodes, keyed by node Id. An edge whose target is already in the dictionary is only
 * flagged IsCyclic. FillRecursiveNodes later links it to the existing agent, and FillResources
 * then converts UsedResources, reusing agents where it can. The dictionary belongs to one
 * instance, so a nested test plan is converted by a fresh conversor.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using AlraLio.Business.Entities;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Core.Contracts;
using AlraLio.Data.Contracts;

namespace AlraLio.Data.Mappers
{
    public class DataToAgentTestProjectConversor
    {
        /// <summary>
        /// Node Id to source/agent pair; this lets a node reached by several paths become a single
        /// shared agent.
        /// </summary>
        private Dictionary<int, NodeConverter> _convertedNodes;

        private readonly IDataRepositoryFactory _dataRepositoryFactory;
        private readonly MapperLoad _mapperLoad;

        public DataToAgentTestProjectConversor(IDataRepositoryFactory dataRepositoryFactory)
        {
            _convertedNodes = new Dictionary<int, NodeConverter>();
            _dataRepositoryFactory = dataRepositoryFactory;
            _mapperLoad = new MapperLoad(dataRepositoryFactory); 
        }

        public TestPlanDto Convert(TestPlan testPlan)
        {
            var testPlanDto = Mapper.Map<TestPlanDto>(testPlan);

            // With no Root, the DTO is returned exactly as AutoMapper produced it.
            if(testPlan.Root != null)
            {
                testPlanDto.Root = ToNode(testPlan.Root);
                // Must follow ToNode, because cyclic edges are resolved only from nodes already
                // registered in _convertedNodes.
                FillRecursiveNodes(testPlanDto.Root);
                FillResources();
            }

            return testPlanDto;
        }

        private void FillResources()
        {
            // Iterates over a snapshot because ToNode below can add entries, and changing a
            // Dictionary while enumerating it throws; only nodes present before the loop get their
            // resources filled.
            foreach (var converter in _convertedNodes.ToList())
            {
                var nodeDataBase = converter.Value.NodeData;
                var nodeAgent = converter.Value.NodeAgent;

                if (nodeDataBase.UsedResources != null && nodeDataBase.UsedResources.Any())
                {
                    nodeAgent.UsedResources = new List<TestProjectNodeAgent>();

                    foreach (var node in nodeDataBase.UsedResources)
                    {
                        if (_convertedNodes.ContainsKey(node.Id))
                            nodeAgent.UsedResources.Add(_convertedNodes[node.Id].NodeAgent);
                        else
                        {
                            var nodeToAdd = ToNode(node);
                            nodeAgent.UsedResources.Add(nodeToAdd);
                        }
                    }
                }
            }
        }

        private void FillRecursiveNodes(TestProjectNodeAgent node)
        {
            if (node.TestProjectEdges == null)
                return;

            foreach (var edge in node.TestProjectEdges)
            {
                // Cyclic edges are linked but not descended into, which keeps the recursion
                // finite; the lookup relies on TargetId equalling the target node's Id.
                if (edge.IsCyclic)
                    edge.Target = _convertedNodes[edge.TargetId].NodeAgent;
                else
                {
                    FillRecursiveNodes(edge.Target);
                }                
            }
        }

        private TestProjectNodeAgent ToNode(TestProjectNode node)
        {
            if (_convertedNodes.ContainsKey(node.Id))
                return _convertedNodes[node.Id].NodeAgent;
            else
            {

                var nodeDataToAdd = new TestProjectNodeAgent()
                {
                    Id = node.Id,
                    ActivityEntityBase = _mapperLoad.Load(node.ActivityEntityBase),
                };

                // A nested test plan gets its own conversor, so its node Ids are tracked apart
                // from this plan's dictionary.
                if (nodeDataToAdd.ActivityEntityBase.GetType() == typeof(TestPlanDto))
                {
                    var conversor = new DataToAgentTestProjectConversor(_dataRepositoryFactory);
                    nodeDataToAdd.ActivityEntityBase = conversor.Convert((node.ActivityEntityBase as TestPlan));
                }

                nodeDataToAdd.NodeProperty = ToNodeProperty(node.NodeProperty);

                // Registered before its edges are converted, so an edge leading back to this node
                // finds it and is marked cyclic instead of recursing forever.
                _convertedNodes.Add(nodeDataToAdd.Id, new NodeConverter(node, nodeDataToAdd));

                nodeDataToAdd.TestProjectEdges = node.TestProjectEdges?.Select(x => ToEdge(x)).ToList();
                
                return nodeDataToAdd;
            }
        }

        private NodePropertyAgent ToNodeProperty(NodeProperty nodeProperty)
        {
            // A missing property becomes an empty agent, not null.
            if (nodeProperty == null)
                return new NodePropertyAgent();

            return new NodePropertyAgent()
            {
                IgnoreResult = nodeProperty.IgnoreResult,
                JsonResource = nodeProperty.JsonResource,
            };
        }

        private TestProjectEdgeAgent ToEdge(TestProjectEdge testProjectEdge)
        {
            var edgeToAdd = new TestProjectEdgeAgent()
            {
                Id = testProjectEdge.Id,
                Condition = testProjectEdge.Condition,
                TargetId = testProjectEdge.TargetId,
            };

            // This also catches shared targets, not only true cycles: with A→B, A→C and C→B, B is
            // converted through A, so C's edge to B is flagged cyclic and its Target stays null
            // until FillRecursiveNodes.
            if (_convertedNodes.ContainsKey(testProjectEdge.Target.Id))
            {
                edgeToAdd.IsCyclic = true;
            }
            else
            {
                edgeToAdd.Target = ToNode(testProjectEdge.Target);
            }

            edgeToAdd.EdgeProperty = ToEdgeProperty(testProjectEdge.EdgeProperty);

            return edgeToAdd;
        }

        private EdgePropertyAgent ToEdgeProperty(EdgeProperty edgeProperty)
        {
            // A null EdgeProperty still yields an agent, with CSharpCode null.
            return new EdgePropertyAgent()
            {
                CSharpCode = edgeProperty?.CSharpCode
            };
        }       
    }

    /// <summary>
    /// Pairs a source node with its agent, so FillResources can read the source's UsedResources and
    /// write them onto the agent.
    /// </summary>
    public class NodeConverter
    {
        public NodeConverter(TestProjectNode nodeData, TestProjectNodeAgent nodeAgent)
        {
            NodeData = nodeData;
            NodeAgent = nodeAgent;
        }

        public TestProjectNode NodeData { get; set; }

        public TestProjectNodeAgent NodeAgent { get; set; }
    }
}
