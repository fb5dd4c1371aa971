/*
 * Loads the graph nodes of the projects chosen for export, along with the related entities that
 * the export reads. GetProjectEntitiesAsync fetches every node of the selected activity headers in
 * one query and then narrows them in memory to the selected version.
 * LoadNestedGraphProjectActivitiesAsync then walks the nodes whose activity is itself a graph
 * project and attaches that sub-project's nodes. It recurses level by level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Export.Project.Contracts;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Domain.Export.Project.Services
{
    internal class GraphProjectQuerier : IGraphProjectQuerier
    {
        private readonly IRepository<GraphProjectNode> _repository;

        public GraphProjectQuerier(IRepository<GraphProjectNode> repository)
        {
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));
        }

        /// <summary>
        /// Version is not filtered in the database, so all versions of each selected header are
        /// loaded before the in-memory filter. An empty selection list matches no rows and gives an
        /// empty result.
        /// </summary>
        public async Task<List<GraphProjectNode>> GetProjectEntitiesAsync(
            List<ProjectSelectionInput> projectSelections)
        {
            // Extract the distinct ActivityHeader IDs from the project selections.
            var activityHeaderIds = projectSelections
                .Select(p => p.ActivityHeaderId)
                .Distinct()
                .ToList();

            // Get all graphs with those matching activity header ids.
            var allProjects = await _repository.Store
                .Where(p => activityHeaderIds.Contains(p.Project.ActivityHeaderId))
                .Include(p => p.Project)
                    .ThenInclude(proj => proj.ActivityHeader)
                        .ThenInclude(h => h.TestCase)
                            .ThenInclude(t => t.Steps)
                .Include(p => p.Project)
                    .ThenInclude(proj => proj.ActivityHeader)
                        .ThenInclude(ah => ah.Versions)
                .Include(p => p.Activity)
                    .ThenInclude(a => a.ActivityHeader)
                        .ThenInclude(ah => ah.Versions)
                .Include(p => p.Activity)
                    .ThenInclude(a => a.CustomResources)
                        .ThenInclude(r => r.ActivityResource)
                .Include(p => p.ConsumeResources)
                    .ThenInclude(r => r.GarbageCollectorResource)
                .Include(p => p.ProvideResources)
                    .ThenInclude(r => r.GarbageCollectorResource)
                .Include(p => p.SourceEdges)
                .Include(p => p.TargetEdges)
                .ToListAsync();

            // Only the first selection for a header counts. With selections (H1, version 5) and
            // (H1, no version), a node of H1 is kept only if its Project.Id is 5.
            var graphProjects = allProjects.Where(node =>
            {
                var selection = projectSelections
                    .FirstOrDefault(p => p.ActivityHeaderId == node.Project.ActivityHeaderId);
                // Every loaded node's header id came from some selection, so this check never
                // drops a node.
                if (selection == null) return false;
                if (selection.VersionId.HasValue)
                {
                    return node.Project.Id == selection.VersionId.Value;
                }
                // With no version given, nodes from every project version of that header are kept.
                return true;
            }).ToList();

            // Only the kept nodes are expanded, so discarded versions cost no nested queries.
            await LoadNestedGraphProjectActivitiesAsync(graphProjects);

            return graphProjects;
        }

        private async Task LoadNestedGraphProjectActivitiesAsync(List<GraphProjectNode> nodes)
        {
            // Each nested graph project issues its own query, so the number of round trips grows
            // with the number of nested graph activities.
            foreach (var node in nodes.Where(n => n.Activity is GraphProjectActivity))
            {
                var graphProject = node.Activity as GraphProjectActivity;
                // Unlike the top-level query, this one does not include header versions or the
                // node's Project.
                var graphProjects = await _repository.Store
                    .Where(n => n.ProjectId == graphProject.Id)
                    .Include(n => n.Activity)
                        .ThenInclude(a => a.ActivityHeader)
                    .Include(n => n.Activity)
                        .ThenInclude(a => a.CustomResources)
                            .ThenInclude(r => r.ActivityResource)
                    .Include(n => n.ConsumeResources)
                        .ThenInclude(r => r.GarbageCollectorResource)
                    .Include(n => n.ProvideResources)
                        .ThenInclude(r => r.GarbageCollectorResource)
                    .Include(n => n.SourceEdges)
                    .Include(n => n.TargetEdges)
                    .ToListAsync();

                // Callers see the nested graph through this mutation of the activity entity.
                graphProject.Nodes = graphProjects;

                // Recursion ends at a sub-project with no nodes.
                if (graphProjects.Any())
                {
                    await LoadNestedGraphProjectActivitiesAsync(graphProjects);
                }
            }
        }
    }
}
