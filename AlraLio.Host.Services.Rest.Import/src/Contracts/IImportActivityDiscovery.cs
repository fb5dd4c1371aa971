/*
 * Declares an in-memory store of activities keyed by their original activity id, with lookup,
 * presence check and set. It also declares asynchronous database queries, two of which take any
 * number of ids through params arrays.
 */
using AlraLio.Domain.Activities.Entities;
using System.Threading.Tasks;

namespace AlraLio.Host.Services.Rest.Import.Contracts
{
    public interface IImportActivityDiscovery
    {
        Activity GetFromCache(long originalActivityId);
        bool IsActivityInCache(long originalActivityId);
        void Set(long originalActivityId, Activity activity);

        Task<bool> AlreadyExistOnDatabaseAsync(params long[] activitiesIds);
        Task<long[]> GetImportedOrAlreadyExistingOnLocalDatabaseAsync(params long[] activitiesIds);
        Task<Activity> GetActivityFromDatabaseAsync(long activityId);
    }
}
