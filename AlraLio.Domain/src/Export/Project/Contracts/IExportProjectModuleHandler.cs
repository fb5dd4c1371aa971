/*
 * Project counterpart of the environment export handler. It produces an export file from the
 * export input plus a list of project selections, and sets the status of an export history record
 * by id.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Domain.Export.ValueObjects;
using AlraLio.Dtos.IO;
using AlraLio.Engine.Exports.Project.Dtos;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlraLio.Domain.Export.Project.Contracts
{
    public interface IExportProjectModuleHandler
    {
        Task<ExportFileDto> HandleExport(ExportProjectInput ExportInput, List<ProjectSelectionInput> Projects);
        void SetStatusAndUpdate(long exportHistoryId, ExportingStatus status);
        
    }
}
