/*
 * Builds the export tree for graph projects. Nodes are grouped by project id, and each group
 * becomes one output holding its project, test case and activity DTOs. When a node's activity is a
 * graph project, its child nodes are grouped again and mapped recursively as sub-projects, so the
 * nesting depth follows the graph.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Engine.Exports.Project.Dtos;

namespace AlraLio.Domain.Export.Project.Mappers;

    public class GraphProjectActivityMapper : IGraphProjectActivityMapper
    {
        private readonly IProjectMapper _projectMapper;
        private readonly IActivityMapper _activityMapper;
        private readonly ITestCaseMapper _testCaseMapper;

        public GraphProjectActivityMapper(
        IActivityMapper activityMapper,
        ITestCaseMapper testCaseMapper,
        IProjectMapper projectMapper)
        {
            _activityMapper = activityMapper ?? throw new ArgumentNullException(nameof(activityMapper));
            _testCaseMapper = testCaseMapper ?? throw new ArgumentNullException(nameof(testCaseMapper));
            _projectMapper = projectMapper ?? throw new ArgumentNullException(nameof(projectMapper));
        }

        /// <summary>
        /// Example: nodes with ProjectIds 1, 1 and 2 yield two outputs, ordered by where each id
        /// first appears. Null or empty input throws instead of returning an empty list.
        /// </summary>
        public IEnumerable<ExportProjectOutput> MapEntitiesToExport(List<GraphProjectNode> entities)
        {
            if (entities is null || !entities.Any())
            {
                throw new InvalidOperationException("Nenhum projeto encontrado para os IDs fornecidos");
            }

            var projects = new List<ExportProjectOutput>();

            foreach (var group in entities.GroupBy(e => e.ProjectId))
            {
                projects.Add(RecursiveMapProjectGroup(group));
            }

            return projects;
        }

        private ExportProjectOutput RecursiveMapProjectGroup(IGrouping<long, GraphProjectNode> group)
        {
            // The test case is built from the first node of the group; the project builder
            // receives both that node and the whole group.
            var graphProjectNode = group.First();

            var projectOutput = new ExportProjectOutput
            {
                Project = _projectMapper.BuildProject(group, graphProjectNode),
                TestCase = _testCaseMapper.BuildTestCase(graphProjectNode),
                Activities = _activityMapper.BuildActivities(group),
                SubProjects = new List<ExportProjectOutput>()
            };

            foreach (var node in group)
            {
                // Nodes that are not graph projects, or whose Nodes is null, were already mapped
                // as activities and add no sub-projects.
                if (node.Activity is not GraphProjectActivity graphActivity || graphActivity.Nodes is null)
                {
                    continue;
                }

                if (graphActivity.Nodes.Any())
                {
                    // Garantindo que o GraphActivity manterá a referência do
                    // que está buscando. Caso contrário, durante o loop, o 
                    // valor do Project do GraphNode poderia mudar
                    var nodes = graphActivity.Nodes.ToList();

                    foreach (var graphNode in nodes)
                    {
                        // Each child node's Project is pointed at the graph activity that contains
                        // it before the child nodes are grouped and mapped.
                        graphNode.Project = graphActivity;
                    } 

                    // The child nodes of one graph activity may belong to several projects; each
                    // project id becomes its own sub-project, mapped by the same recursion.
                    foreach (var subGroup in nodes.GroupBy(n => n.ProjectId))
                    {
                        projectOutput.SubProjects.Add(RecursiveMapProjectGroup(subGroup));
                    }
                }
            }

            return projectOutput;
        }
    }
