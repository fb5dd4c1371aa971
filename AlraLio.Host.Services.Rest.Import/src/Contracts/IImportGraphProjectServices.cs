/*
 * Declares an asynchronous import of one exported project, yielding the GraphProjectActivity
 * entity created for it.
 */
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Engine.Exports.Project.Dtos;
using System.Threading.Tasks;

namespace AlraLio.Host.Services.Rest.Import.Contracts
{
    public interface IImportGraphProjectServices
    {
        Task<GraphProjectActivity> ImportAsync(ExportProjectOutput project);
    }
}
