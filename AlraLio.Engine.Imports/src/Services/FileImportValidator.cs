/*
 * Checks that all exported project files share one non-empty export ID, using the first file's ID
 * as the reference and throwing on the first mismatch; an empty sequence passes.
 */
using System;
using System.Collections.Generic;
using AlraLio.Engine.Exports.Project.Dtos;

namespace AlraLio.Engine.Imports.Services;

public class FileImportValidator : IFileImportValidator
{
    public void ValidateFiles(IEnumerable<ExportResultDto> projects)
    {
        Guid? validExportId = null;

        foreach (var project in projects)
        {
            if (ShouldStoreExportId(validExportId))
            {
                validExportId = project.ExportId;
            }

            if (!IsExportIdValid(validExportId, project.ExportId))
            {
                throw new InvalidOperationException(
                    "Conflito de IDs de exportação. Todos os arquivos selecionados devem pertencer a mesma exportação.");
            }
        }
    }

    private static bool ShouldStoreExportId(Guid? validExportId)
        => validExportId is null;

    /// <summary>
    /// The first ID is stored before this runs, so Value never fails; an empty first ID is rejected
    /// here.
    /// </summary>
    private static bool IsExportIdValid(Guid? validExportId, Guid projectExportId)
        => projectExportId != Guid.Empty && projectExportId == validExportId!.Value;
}
