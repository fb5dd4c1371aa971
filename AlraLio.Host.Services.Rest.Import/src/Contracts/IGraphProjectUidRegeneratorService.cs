/*
 * Declares a synchronous operation that regenerates the uids held by a graph project activity DTO.
 */
using AlraLio.Dtos.Activities.Projects;

namespace AlraLio.Host.Services.Rest.Import.Contracts
{
    public interface IGraphProjectUidRegeneratorService
    {
        void RegenerateUids(GraphProjectActivityDto projectActivityDto);
    }
}
