/*
 * Declares an asynchronous import of a collection of export results, driven by the user group
 * permission, credentials and version given in the input.
 */
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Host.Services.Rest.Import.Inputs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlraLio.Host.Services.Rest.Import.Contracts
{
    public interface IImportGraphProjectHandler
    {
        Task ImportGraphProjectsAsync(ImportGraphProjectInput importInputDto, ICollection<ExportResultDto> exportResultDtos);
        
    }
}
