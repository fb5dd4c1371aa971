/*
 * Builds the parts of a project DTO from graph project nodes: the project, its root node, its
 * nodes, edges, resources and garbage-collector resources. The project and root-node methods take
 * an IGrouping keyed by long plus one representative node that the caller chooses. The list
 * builders accept any sequence of nodes.
 */
using AlraLio.Dtos.Activities.Projects;
using AlraLio.Domain.Activities.Project.Entities;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Domain.Export.Project.Mappers
{
    public interface IProjectMapper
    {
        GraphProjectActivityDto BuildProject(IGrouping<long, GraphProjectNode> group, GraphProjectNode representative);

        GraphProjectNodeDto BuildRootNode(IGrouping<long, GraphProjectNode> group, GraphProjectNode representative);

        List<GraphProjectNodeDto> BuildNodes(IEnumerable<GraphProjectNode> group);

        List<GraphProjectEdgeDto> BuildEdges(IEnumerable<GraphProjectNode> group);

        List<GraphProjectResourceDto> BuildResources(IEnumerable<GraphProjectNode> group);

        List<GraphProjectGarbageCollectorResourceDto> BuildGarbageCollectorResources(IEnumerable<GraphProjectNode> group);
    }
}
