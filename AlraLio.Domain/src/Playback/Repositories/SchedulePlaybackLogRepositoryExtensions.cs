/*
 * Extension methods that load related data of SchedulePlaybackLog entities on demand. The
 * single-instance methods work on the change-tracker entry and do nothing when the instance is not
 * attached. Except for LoadSchedule, they skip a collection that is already loaded. The async
 * array methods run one query that filters by the instances' ids and includes the wanted
 * navigation, and LoadAsync loads the results into the context without returning them. A null or
 * empty array returns a completed task without a query.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using static AlraLio.Core.Domain.Repositories.QueryExtensions;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Repositories
{
    public static class SchedulePlaybackLogRepositoryExtensions
    {
        public static void LoadUserGroupPermissions(this IRepository<SchedulePlaybackLog> repository,
            SchedulePlaybackLog instance)
        {
            var entityEntry = repository.Entry(instance);

            if (entityEntry.IsAttached())
            {
                // Checking first avoids a second database round trip when the permissions are
                // already present.
                if (!entityEntry.IsCollectionLoaded(x => x.UserGroupPermissions))
                {
                    entityEntry
                        .Collection(x => x.UserGroupPermissions)
                        .Load();
                }
            }
        }

        public static void LoadSchedule(this IRepository<SchedulePlaybackLog> repository, SchedulePlaybackLog instace)
        {
            var entityEntry = repository.Entry(instace);

            if (entityEntry.IsAttached())
            {
                // Unlike the collection loaders, this has no already-loaded check, so each call on
                // an attached instance queries again for the Schedule reference.
                entityEntry
                    .Reference(x => x.Schedule)
                    .Load();
            }
        }       
        
        public static void LoadExecutionRequests(this IRepository<SchedulePlaybackLog> repository,
                                                 SchedulePlaybackLog instance)
        {
            var entityEntry = repository.Entry(instance);

            if (entityEntry.IsAttached())
            {
                // The ScheduleRequest reference has to be loaded first. Only then can its entry be
                // reached and its ExecutionRequests collection loaded.
                entityEntry
                    .Reference(x => x.ScheduleRequest)
                    .Load();
                
                var scheduleRequestEntry = entityEntry.Reference(x => x.ScheduleRequest).TargetEntry;

                if (scheduleRequestEntry.IsAttached())
                {
                    if (!scheduleRequestEntry.IsCollectionLoaded(x => x.ExecutionRequests))
                    {
                        scheduleRequestEntry
                            .Collection(x => x.ExecutionRequests)
                            .Load();
                    }
                }
            }
        }
        
        public static Task LoadUserGroupPermissionsAsync(this IRepository<SchedulePlaybackLog> repository,
            SchedulePlaybackLog[] instances)
        {
            if (instances.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            // Only the ids are taken, so the query loads data for these rows but leaves the passed
            // objects alone.
            var ids = instances
                .Select(x => x.Id)
                .ToArray();

            return repository.Store
                .WithIdIn(ids)
                .Include(x => x.UserGroupPermissions)
                .LoadAsync();
        }
        
        public static Task LoadScheduleRequestAsync(this IRepository<SchedulePlaybackLog> repository,
            SchedulePlaybackLog[] instances)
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
                .Include(x => x.ScheduleRequest)
                .LoadAsync();
        }
    }
}
