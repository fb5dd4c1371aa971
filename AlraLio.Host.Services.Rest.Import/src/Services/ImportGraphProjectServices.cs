/*
 * Imports an exported graph project bottom-up. Sub-projects are imported first, then the project's
 * own activities are created or updated. Next, the project nodes' activity ids are rewritten from
 * original ids to the ids of the imported activities. Finally, the project itself is created or
 * updated. The code reads imported entities back from the discovery cache by original id, so it
 * relies on the activity handler recording each imported activity there.
 */
namespace AlraLio.Host.Services.Rest.Import.Services
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using AlraLio.Domain.Activities.Entities;
    using AlraLio.Domain.Activities.Project.Entities;
    using AlraLio.Dtos.Activities.Generics;
    using AlraLio.Dtos.Activities.Projects;
    using AlraLio.Engine.Exports.Project.Dtos;
    using AlraLio.Host.Services.Rest.Import.Contracts;

    public class ImportGraphProjectServices : IImportGraphProjectServices
    {
        private readonly IGraphProjectUidRegeneratorService _uidRegeneratorService;
        private readonly IImportActivityHandler _importActivityHandler;
        private readonly IImportActivityDiscovery _activitiesCache;

        public ImportGraphProjectServices(IGraphProjectUidRegeneratorService uidRegeneratorService,
            IImportActivityHandler importActivityHandler,
            IImportActivityDiscovery activitiesCache)
        {
            _uidRegeneratorService = uidRegeneratorService ?? throw new ArgumentNullException(nameof(uidRegeneratorService));
            _importActivityHandler = importActivityHandler ?? throw new ArgumentNullException(nameof(importActivityHandler));
            _activitiesCache = activitiesCache ?? throw new ArgumentNullException(nameof(activitiesCache));
        }

        /// <summary>
        /// Any failure is rewrapped with the original project id; the caught exception is kept as
        /// the inner exception.
        /// </summary>
        public async Task<GraphProjectActivity> ImportAsync(ExportProjectOutput exportedProject)
        {
            try
            {
                return await ImportProject(exportedProject);
            }
            catch (Exception e)
            {
                throw new Exception($"Falha ao importar o projeto Id Original {exportedProject.Project.Id}. Verifique se a estrutura do JSON corresponde ao esperado.", e);
            }
        }

        private async Task<GraphProjectActivity> ImportProject(ExportProjectOutput exportedProject)
        {
            // The cache key for this project; it is read back at the end to return the imported
            // entity.
            long originalProjectId = exportedProject.Project.Id;

            // The early return means a project reached twice, such as a sub-project shared by two
            // parents, is imported only once.
            if (_activitiesCache.IsActivityInCache(originalProjectId))
                return _activitiesCache.GetFromCache(originalProjectId) as GraphProjectActivity;

            // Sub-projects are imported first so their entities are already in the cache when this
            // project's nodes, which may point at them, are remapped.
            if (!exportedProject.SubProjects.IsNullOrEmpty())
            {
                foreach (ExportProjectOutput subProject in exportedProject.SubProjects)
                {
                    await ImportProject(subProject);
                }
            }

            if (!exportedProject.Activities.IsNullOrEmpty())
            {
                foreach (ActivityDto activityDto in exportedProject.Activities)
                {
                    await _importActivityHandler.CreateOrUpdateActivityAsync(activityDto);
                }
            }

            // Nodes are remapped only after all sub-projects and activities are imported, because
            // each node's original activity id must already be in the cache.
            _uidRegeneratorService.RegenerateUids(exportedProject.Project);
            UpdateProjectNodes(exportedProject.Project.Nodes);

            await _importActivityHandler.CreateOrUpdateActivityAsync(exportedProject.Project);

            // This is a direct cast, unlike the early return's as cast, so a cached entry of
            // another type throws here instead of returning null.
            return (GraphProjectActivity)_activitiesCache.GetFromCache(originalProjectId);
        }

        /// <summary>
        /// Replaces each node's original activity id with the id of the imported activity; for
        /// example, a node pointing at original id 12 gets the Id of the activity the cache holds
        /// for 12.
        /// </summary>
        private void UpdateProjectNodes(ICollection<GraphProjectNodeDto> nodes)
        {
            if (!nodes.IsNullOrEmpty())
            {
                foreach (GraphProjectNodeDto node in nodes)
                {
                    node.ActivityId = _activitiesCache.GetFromCache(node.ActivityId).Id;
                }
            }
        }
    }
}
