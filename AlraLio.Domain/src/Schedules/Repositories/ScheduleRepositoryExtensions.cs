using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Schedules.Entities;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace AlraLio.Domain.Schedules.Repositories
{
    /// <summary>
    /// Explicit loaders for the collections on Schedule, so callers can fill navigation properties
    /// without lazy loading.
    /// </summary>
    public static class ScheduleRepositoryExtensions
    {
        /* Load */
        #region Load

        /* UserGroupPermissions */
        #region UserGroupPermissions

        /// <summary>
        /// User group permissions of "Schedule" are loaded explicitly for <paramref name="instance"></paramref>
        /// if it has not been loaded yet.
        /// </summary>
        public static void LoadUserGroupPermissions(this IRepository<Schedule> repository, Schedule instance)
        {
            var entry = repository.Entry(instance);
            // A detached schedule cannot be filled by the change tracker, so nothing is loaded and
            // the collection stays as it is.
            if (!entry.IsAttached())
            {
                return;
            }

            // Skips the query when the collection is already loaded, so repeated calls cost no
            // round trip.
            if (!entry.IsCollectionLoaded(x => x.UserGroupPermissions))
            {
                entry.Collection(x => x.UserGroupPermissions).Load();
            }
        }

        /// <summary>
        /// User group permissions of "Schedule" are loaded explicitly for <paramref name="instances"></paramref>
        /// if hasn't been loaded yet.
        /// </summary>
        public static void LoadUserGroupPermissions(this IRepository<Schedule> repository, System.Collections.Generic.IEnumerable<Schedule> instances)
        {
            // A null or empty sequence returns without running a query.
            if (instances.IsNullOrEmpty())
            {
                return;
            }

            // With a single schedule the tracked-entry path is used first, but execution then goes
            // on to the batch query below, so that schedule is queried again.
            if (instances.Count() == 1)
            {
                LoadUserGroupPermissions(repository, instances.Single());
            }

            // The ids are materialized once, so the sequence is not enumerated again while the
            // query runs.
            var ids = instances.Select(x => x.Id).ToArray();

            // Loads permissions for every id in one query, even for schedules whose collection is
            // already loaded; the results are only visible on instances the context tracks.
            repository
                .Store
                .WithIdIn(ids)
                .Include(x => x.UserGroupPermissions)                
                .Load();
        }

        /// <summary>
        /// User group permissions of "Schedule" are asynchronously loaded for the given list of <paramref name="instances"></paramref>
        /// if hasn't been loaded yet.
        /// </summary>
        public static Task LoadUserGroupPermissionsAsync(this IRepository<Schedule> repository, Schedule[] instances)
        {
            // The async batch form has no single-instance path and no already-loaded check; it
            // always queries when ids are given.
            if (instances.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            var ids = instances.Select(x => x.Id).ToArray();

            return repository
                .Store
                .WithIdIn(ids)
                .Include(x => x.UserGroupPermissions)                
                .LoadAsync();
        }

        #endregion

        /* Triggers */
        #region Triggers

        /// <summary>
        /// Triggers of "Schedule" are loaded explicitly for <paramref name="instance"></paramref>
        /// if it has not been loaded yet.
        /// </summary>
        public static void LoadTriggers(this IRepository<Schedule> repository, Schedule instance)
        {
            var entry = repository.Entry(instance);
            if (!entry.IsAttached())
            {
                return;
            }

            if (!entry.IsCollectionLoaded(x => x.Triggers))
            {
                // Loads through an Include query rather than entry.Collection; AsTracking makes
                // the loaded rows fix up the tracked instance even if the store does not track by
                // default.
                repository
                    .Store
                    .Where(x => x.Id == instance.Id)
                    .Include(x => x.Triggers)                    
                    .AsTracking()
                    .Load();
            }
        }


        /// <summary>
        /// Triggers of "Schedule" are asynchronously loaded for the given list of <paramref name="instances"></paramref>
        /// if hasn't been loaded yet.
        /// </summary>
        public static Task LoadTriggersAsync(this IRepository<Schedule> repository, Schedule[] instances)
        {
            if (instances.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            // One query for all given schedules. The same shape repeats for environments,
            // activities and notification targets below.
            var ids = instances.Select(x => x.Id).ToArray();

            return repository
                .Store
                .WithIdIn(ids)
                .Include(x => x.Triggers)                
                .LoadAsync();
        }

        #endregion

        /* ExecutionEnvironments */
        #region ExecutionEnvironments

        /// <summary>
        /// ExecutionEnvironments of "Schedule" are loaded explicitly for <paramref name="instance"></paramref>
        /// if it has not been loaded yet.
        /// </summary>
        public static void LoadExecutionEnvironments(this IRepository<Schedule> repository, Schedule instance)
        {
            var entry = repository.Entry(instance);
            if (!entry.IsAttached())
            {
                return;
            }

            if (!entry.IsCollectionLoaded(x => x.ExecutionEnvironments))
            {
                // Same tracked Include query as for triggers, so the result lands on the attached
                // instance.
                repository
                    .Store
                    .Where(x => x.Id == instance.Id)
                    .Include(x => x.ExecutionEnvironments)                    
                    .AsTracking()
                    .Load();
            }
        }


        /// <summary>
        /// ExecutionEnvironments of "Schedule" are asynchronously loaded for the given list of <paramref name="instances"></paramref>
        /// if hasn't been loaded yet.
        /// </summary>
        public static Task LoadExecutionEnvironmentsAsync(this IRepository<Schedule> repository, Schedule[] instances)
        {
            if (instances.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            var ids = instances.Select(x => x.Id).ToArray();

            // Loads every listed schedule in one query, whether or not its collection is already
            // loaded.
            return repository
                .Store
                .WithIdIn(ids)
                .Include(x => x.ExecutionEnvironments)                
                .LoadAsync();
        }

        #endregion

        /* Activities */
        #region Activities

        /// <summary>
        /// Activities of "Schedule" are loaded explicitly for <paramref name="instance"></paramref>
        /// if it has not been loaded yet.
        /// </summary>
        public static void LoadActivities(this IRepository<Schedule> repository, Schedule instance)
        {
            var entry = repository.Entry(instance);
            if (!entry.IsAttached())
            {
                return;
            }

            if (!entry.IsCollectionLoaded(x => x.Activities))
            {
                repository
                    .Store
                    .Where(x => x.Id == instance.Id)
                    .Include(x => x.Activities)                    
                    .AsTracking()
                    .Load();
            }
        }


        /// <summary>
        /// Activities of "Schedule" are asynchronously loaded for the given list of <paramref name="instances"></paramref>
        /// if hasn't been loaded yet.
        /// </summary>
        public static Task LoadActivitiesAsync(this IRepository<Schedule> repository, Schedule[] instances)
        {
            if (instances.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            var ids = instances.Select(x => x.Id).ToArray();

            return repository
                .Store
                .WithIdIn(ids)
                .Include(x => x.Activities)                
                .LoadAsync();
        }

        #endregion

        /* NotificationTargets */
        #region NotificationTargets

        /// <summary>
        /// NotificationTargets of "Schedule" are loaded explicitly for <paramref name="instance"></paramref>
        /// if it has not been loaded yet.
        /// </summary>
        public static void LoadNotificationTargets(this IRepository<Schedule> repository, Schedule instance)
        {
            var entry = repository.Entry(instance);
            if (!entry.IsAttached())
            {
                return;
            }

            if (!entry.IsCollectionLoaded(x => x.NotificationTargets))
            {
                repository
                    .Store
                    .Where(x => x.Id == instance.Id)
                    .Include(x => x.NotificationTargets)                    
                    .AsTracking()
                    .Load();
            }
        }


        /// <summary>
        /// NotificationTargets of "Schedule" are asynchronously loaded for the given list of <paramref name="instances"></paramref>
        /// if hasn't been loaded yet.
        /// </summary>
        public static Task LoadNotificationTargetsAsync(this IRepository<Schedule> repository, Schedule[] instances)
        {
            if (instances.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            var ids = instances.Select(x => x.Id).ToArray();

            return repository
                .Store
                .WithIdIn(ids)
                .Include(x => x.NotificationTargets)                
                .LoadAsync();
        }

        #endregion

        #endregion
    }
}
