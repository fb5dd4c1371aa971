/*
 * Contract for turning exported project trees into one zip file tagged with an export history id.
 */
using System.Collections.Generic;
using AlraLio.Dtos.IO;
using AlraLio.Engine.Exports.Project.Dtos;

namespace AlraLio.Engine.Exports.Project.Contracts
{
    public interface IProjectExporter
    {
        ExportFileDto Export(IEnumerable<ExportProjectOutput> projects, long exportHistoryId);
    }
}
