/*
 * Declares an asynchronous operation that either creates or updates an activity from an
 * ActivityDto.
 */
using AlraLio.Dtos.Activities.Generics;
using System.Threading.Tasks;

namespace AlraLio.Host.Services.Rest.Import.Contracts
{
    public interface IImportActivityHandler
    {
        Task CreateOrUpdateActivityAsync(ActivityDto input);
    }
}
