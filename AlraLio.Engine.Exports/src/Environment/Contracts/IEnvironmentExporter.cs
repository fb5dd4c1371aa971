/*
 * Contract for turning a set of environment DTOs into one zip export file.
 */
using System.Collections.Generic;
using AlraLio.Dtos.Environments;
using AlraLio.Dtos.IO;

namespace AlraLio.Engine.Exports.Environment.Contracts
{
    public interface IEnvironmentExporter
    {
        ExportFileDto Export(IEnumerable<EnvironmentDto> environments, long exportHistoryId);
    }
}
