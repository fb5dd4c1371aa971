/*
 * Contract for rejecting selected export files that do not all belong to one export.
 */
using System.Collections.Generic;
using AlraLio.Engine.Exports.Project.Dtos;

namespace AlraLio.Engine.Imports.Services;

public interface IFileImportValidator
{
    void ValidateFiles(IEnumerable<ExportResultDto> projects);
}
