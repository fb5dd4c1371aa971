/*
 * Declares analysis of a sequence of exports that produces a single
 * ImportCredentialRequirementsResultDto describing their credential requirements.
 */
using AlraLio.Dtos.IO;
using AlraLio.Engine.Exports.Project.Dtos;
using System.Collections.Generic;

namespace AlraLio.Host.Services.Rest.Import.Contracts
{
    public interface IImportCredentialRequirementsService
    {
        ImportCredentialRequirementsResultDto Analyze(IEnumerable<ExportResultDto> exports);
    }
}
