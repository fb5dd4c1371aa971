/*
 * Runs an environment export from its input and produces an export file asynchronously. It also
 * sets the ExportingStatus of an export history record, found by id, and updates that record.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Domain.Export.ValueObjects;
using AlraLio.Dtos.IO;
using AlraLio.Engine.Exports.Environment.Dtos;
using System;
using System.Threading.Tasks;

namespace AlraLio.Domain.Export.Environment.Contracts
{
    public interface IExportEnvironmentModuleHandler
    {
        Task<ExportFileDto> HandleExport(ExportEnvironmentInput exportInput);
        void SetStatusAndUpdate(long exportHistoryId, ExportingStatus status);
        
    }
}
