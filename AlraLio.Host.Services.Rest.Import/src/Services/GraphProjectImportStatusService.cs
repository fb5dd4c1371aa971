/*
 * Reports which projects in an import batch already exist locally, either from an earlier import
 * or under the same Id. GetAlreadyImported validates the batch schema first, so every project,
 * header and display name read later is known to be present. It then collects the top-level
 * project Ids, asks the activity discovery service which of them are already known, and pairs each
 * hit with its project's display name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Domain.Import.Projects.ValueObjects;
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Host.Contracts.Rest.Import.Contracts;
using AlraLio.Host.Services.Rest.Import.Contracts;

namespace AlraLio.Host.Services.Rest.Import.Services
{
    public class GraphProjectImportStatusService : IGraphProjectImportStatusService
    {
        private readonly IGraphProjectImportSchemaValidator _schemaValidator;
        private readonly IImportActivityDiscovery _activityDiscovery;

        public GraphProjectImportStatusService(IGraphProjectImportSchemaValidator schemaValidator, IImportActivityDiscovery activityDiscovery)
        {
            _schemaValidator = schemaValidator ?? throw new ArgumentNullException(nameof(schemaValidator));
            _activityDiscovery = activityDiscovery ?? throw new ArgumentNullException(nameof(activityDiscovery));
        }

        #region GetAlreadyImported

        public async Task<IEnumerable<AlreadyImportedGraphProject>> GetAlreadyImported(IEnumerable<ExportResultDto> toImport)
        {
            List<AlreadyImportedGraphProject> result = new List<AlreadyImportedGraphProject>();

            // Throws before any database query when the list is null, empty or malformed.
            this._schemaValidator.ValidateSchema(toImport);

            foreach (long alreadyImportedActivityId in await this.GetAlreadyImportedActivities(toImport))
            {
                // When two exports share an Id, First picks the earlier one, so its display name
                // is reported.
                ExportResultDto by = this.GetGraphProject(toImport, alreadyImportedActivityId);
                result.Add(AlreadyImportedGraphProject.New(alreadyImportedActivityId, by.ExportedProject.Project.Header.DisplayName));
            }

            return result;
        }

        private Task<long[]> GetAlreadyImportedActivities(IEnumerable<ExportResultDto> toImport)
        {
            // Only top-level project Ids are collected; subproject Ids are not checked here. For
            // example, exports with Ids 7 and 9, where 9 was imported before, yield a single entry
            // for 9.
            long[] allImportedActivitiesIds = this.GetAllProjectIds(toImport);

            return this._activityDiscovery.GetImportedOrAlreadyExistingOnLocalDatabaseAsync(allImportedActivitiesIds);
        }

        private long[] GetAllProjectIds(IEnumerable<ExportResultDto> toImport)
        {
            return toImport.Select(x => x.ExportedProject.Project.Id).ToArray();
        }

        private ExportResultDto GetGraphProject(IEnumerable<ExportResultDto> toImport, long projectId)
        {
            return toImport.First(x => x.ExportedProject.Project.Id == projectId);
        }

        #endregion GetAlreadyImported
    }
}
