/*
 * Loads the ExecutionRequests collection of schedule requests. For one instance it works through
 * the tracked entry, doing nothing when the instance is detached or the collection is already
 * loaded. For an array it runs one query by the instances' ids with Include, and LoadAsync loads
 * the results into the context. A null or empty array returns a completed task without a query.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using static AlraLio.Core.Domain.Repositories.QueryExtensions;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Repositories
{
    public static class ScheduleRequestRepositoryExtensions
    {
        public static void LoadExecutionRequests(this IRepository<ScheduleRequest> repository,
            ScheduleRequest instance)
        {
            var entityEntry = repository.Entry(instance);

            if (entityEntry.IsAttached())
            {
                if (!entityEntry.IsCollectionLoaded(x => x.ExecutionRequests))
                {
                    entityEntry
                        .Collection(x => x.ExecutionRequests)
                        .Load();
                }
            }
        }

        public static Task LoadExecutionRequestsAsync(this IRepository<ScheduleRequest> repository,
            ScheduleRequest[] instances)
        {
            if (instances.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            var ids = instances
                .Select(x => x.Id)
                .ToArray();

            return repository.Store
                .WithIdIn(ids)
                .Include(x => x.ExecutionRequests)
                .LoadAsync();
        }
    }
}
