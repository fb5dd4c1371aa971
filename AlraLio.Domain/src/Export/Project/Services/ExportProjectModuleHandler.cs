/*
 * Runs a project export while keeping an export history record in step with its progress.
 * HandleExport first stores a history record as Pending, with the caller's masking and test-case
 * options. It then marks the record Executing, loads the selected projects through the querier,
 * maps them to export DTOs and hands them to the exporter together with the history id. On success
 * the record gets the produced file name, a UTC export time and Done. On any exception the record
 * is set to Failed and the exception goes back to the caller.
 */
using AlraLio.Domain.Export.Project.Builders;
using AlraLio.Domain.Export.Project.Contracts;
using AlraLio.Domain.Export.Project.Entities;
using AlraLio.Domain.Export.Project.Mappers;
using AlraLio.Domain.Export.ValueObjects;
using AlraLio.Core.Domain.Services;
using AlraLio.Dtos.IO;
using AlraLio.Engine.Exports.Project.Contracts;
using AlraLio.Engine.Exports.Project.Dtos;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Entities;

namespace AlraLio.Domain.Export.Project.Services
{
    public class ExportProjectModuleHandler: IExportProjectModuleHandler
    {
        private readonly IProjectExporter _exporter;
        private readonly IManager<ProjectExportHistory, ProjectExportHistoryBuilder> _manager;
        private readonly IGraphProjectActivityMapper _graphProjectActivityMapper;
        private readonly IGraphProjectQuerier _graphProjectQuerier;

        public ExportProjectModuleHandler(IProjectExporter exporter, IManager<ProjectExportHistory, ProjectExportHistoryBuilder> manager, IGraphProjectActivityMapper graphProjectActivityMapper, IGraphProjectQuerier graphProjectQueryService)
        {
            _exporter = exporter ?? throw new ArgumentNullException(nameof(exporter));
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
            _graphProjectActivityMapper = graphProjectActivityMapper ?? throw new ArgumentNullException(nameof(graphProjectActivityMapper));
            _graphProjectQuerier = graphProjectQueryService ?? throw new ArgumentNullException(nameof(graphProjectQueryService));
        }

        public async Task<ExportFileDto> HandleExport(ExportProjectInput exportInput, List<ProjectSelectionInput> projects)
        {
            // Stays null until the history record exists, so if Create itself fails, the exception
            // is rethrown without trying to update a record that was never stored.
            long? exportHistoryId = null;
            try
            {
                var exportHistory = _manager.Create(a =>
                {
                    a.SetAlreadyDownloaded(false);
                    a.SetStatus(ExportingStatus.Pending);
                    a.SetMaskMock(exportInput.MaskMock);
                    a.SetMaskRequest(exportInput.MaskRequest);
                    a.SetMaskUserAndPassword(exportInput.MaskUserAndPassword);
                    a.SetWithTestCase(exportInput.WithTestCase);
                    // File name, version, message and export time start empty; of these, only the
                    // file name and export time are filled in later, once the exporter has
                    // returned.
                    a.SetFileName(null);
                    a.SetExportVersion(null);
                    a.SetMessage(null);
                    a.SetExportedAt(null);
                    a.Build();
                });

                exportHistoryId = exportHistory.Id;

                SetStatusAndUpdate(exportHistoryId.Value, ExportingStatus.Executing);
                var projectEntities = await _graphProjectQuerier.GetProjectEntitiesAsync(projects);
                var projectExports = _graphProjectActivityMapper.MapEntitiesToExport(projectEntities);
                // The history id is passed along with the mapped projects, tying the produced file
                // to this history record.
                var result = _exporter.Export(projectExports, exportHistoryId.Value);

                // This edit runs only after Export returns a result, so the file name and the Done
                // status are only recorded when a file was actually produced.
                _manager.Edit(exportHistoryId.Value, exportHistoryBuilder =>
                {
                    exportHistoryBuilder
                        .SetFileName(result.FileName)
                        .SetExportedAt(DateTime.UtcNow)
                        .SetStatus(ExportingStatus.Done);
                });

                return result;
            }
            catch (Exception)
            {
                if (exportHistoryId != null)
                {
                    SetStatusAndUpdate(exportHistoryId.Value, ExportingStatus.Failed);
                }

                // A bare throw keeps the original stack trace after the Failed status has been
                // saved.
                throw;
            }
        }

        /// <summary>
        /// Replaces only the status of the given history record, through the manager's edit
        /// callback, and rebuilds it.
        /// </summary>
        public void SetStatusAndUpdate(long exportHistoryId, ExportingStatus status)
        {
            _manager.Edit(exportHistoryId, exportHistory =>
            {
                exportHistory.SetStatus(status).Build();
            });
        }
    }
}
