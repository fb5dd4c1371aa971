/*
 * Declares an asynchronous check that takes the exports about to be imported and returns a
 * sequence of AlreadyImportedGraphProject values for them.
 */
using AlraLio.Domain.Import.Projects.ValueObjects;
using AlraLio.Engine.Exports.Project.Dtos;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlraLio.Host.Contracts.Rest.Import.Contracts
{
    public interface IGraphProjectImportStatusService
    {
        Task<IEnumerable<AlreadyImportedGraphProject>> GetAlreadyImported(IEnumerable<ExportResultDto> toImport);
    }
}
