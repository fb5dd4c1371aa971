/*
 * Runs one environment export end to end while tracking its progress in an export history entity.
 * It creates a Pending history and moves it to Executing. It then loads the requested
 * environments, optionally replaces their custom values with mocked ones, and hands them to the
 * exporter. Finally it stores the file name, UTC export time and Done status. Any exception after
 * the history exists marks it Failed and is rethrown.
 */
using AlraLio.Domain.Environments.Entities;
using AlraLio.Core.Domain.Services;
using AlraLio.Engine.Exports.Environment.Contracts;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using AlraLio.Engine.Exports.Environment.Dtos;
using AlraLio.Dtos.IO;
using AlraLio.Dtos.Environments;
using AlraLio.Dtos.Generics;
using AlraLio.Domain.Export.ValueObjects;
using AlraLio.Domain.Export.Environment.Builders;
using AlraLio.Domain.Export.Environment.Entities;
using AlraLio.Domain.Export.Environment.Contracts;

namespace AlraLio.Domain.Export.Environment.Services
{
    public class ExportEnvironmentModuleHandler : IExportEnvironmentModuleHandler
    {
        private readonly IManager<EnvironmentExportHistory, EnvironmentExportHistoryBuilder> _manager;
        private readonly IEnvironmentExporter _exporter;
        private readonly IEnvironmentQuerier _environmentQuerier;
        private readonly IEnvironmentCustomMocker _environmentCustomMocker;

        public ExportEnvironmentModuleHandler(IManager<EnvironmentExportHistory, EnvironmentExportHistoryBuilder> manager, IEnvironmentExporter exporter,
                 IEnvironmentQuerier environmentQuerier, IEnvironmentCustomMocker environmentCustomMocker)
        {
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
            _exporter = exporter ?? throw new ArgumentNullException(nameof(exporter));
            _environmentQuerier = environmentQuerier ?? throw new ArgumentNullException(nameof(environmentQuerier));
            _environmentCustomMocker = environmentCustomMocker ?? throw new ArgumentNullException(nameof(environmentCustomMocker));
        }

        public async Task<ExportFileDto> HandleExport(ExportEnvironmentInput exportInput)
        {
            // Declared outside the try so the catch can tell whether the history record was
            // created before the failure.
            long? exportHistoryId = null;
            try
            {
                // Every field is set explicitly on creation, so a new record starts Pending, not
                // downloaded, and with no file, version, message or date.
                var exportHistory = _manager.Create((builder) =>
                {
                    builder.SetAlreadyDownloaded(false);
                    builder.SetStatus(ExportingStatus.Pending);
                    builder.SetFileName(null);
                    builder.SetExportVersion(null);
                    builder.SetMessage(null);
                    builder.SetExportedAt(null);
                    builder.SetMockVariablesValues(exportInput.MockVariablesValues);
                    builder.Build();
                });

                exportHistoryId = exportHistory.Id;
                // The Executing status is persisted before the query and export work, so the
                // record reflects a run in progress while those steps execute.
                SetStatusAndUpdate(exportHistoryId.Value, ExportingStatus.Executing);

                List<EnvironmentDto> environments = await _environmentQuerier.GetEnvironmentsAsync(exportInput.EnvironmentIds);

                // Mocking only alters the DTOs returned by the querier, replacing each
                // environment's Custom list with the mocker's result.
                if (exportInput.MockVariablesValues)
                {
                    foreach (var environment in environments)
                    {
                        environment.Custom = _environmentCustomMocker.MockCustomValues(environment.Custom, true);
                    }
                }

                // The history id is passed to the exporter, tying the produced file to this
                // record.
                var exportFileDto = _exporter.Export(environments, exportHistoryId.Value);

                _manager.Edit(exportHistoryId.Value, exportHistoryBuilder => 
                    exportHistoryBuilder
                        .SetFileName(exportFileDto.FileName)
                        .SetExportedAt(DateTime.UtcNow)
                        .SetStatus(ExportingStatus.Done));

                return exportFileDto;
            }
            catch (Exception)
            {
                // If Create itself threw, there is no record to mark, so the exception simply
                // propagates.
                if (exportHistoryId.HasValue)
                    SetStatusAndUpdate(exportHistoryId.Value, ExportingStatus.Failed);
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Edits only the status of an existing history, calling Build inside the edit callback.
        /// </summary>
        public void SetStatusAndUpdate(long exportHistoryId, ExportingStatus status)
        {
            _manager.Edit(exportHistoryId, exportHistory => exportHistory.SetStatus(status).Build());
        }
    }
}
