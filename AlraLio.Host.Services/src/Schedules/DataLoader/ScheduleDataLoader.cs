/*
 * Batch-loads the child collections of schedules for GraphQL resolvers. Each public Load method
 * gets or creates a batch loader in the current DataLoader context and queues one schedule. The
 * loader's batch function asks the repository to fill one navigation collection for every queued
 * schedule in a single call. It then maps each schedule to its now-filled collection. The
 * _repository and _dataLoader members used throughout come from the EntityLoader base, which
 * receives both services in the constructor.
 */
using GraphQL;
using GraphQL.DataLoader;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.Repositories;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Schedules.DataLoader
{
    public class ScheduleDataLoader
        : EntityLoader<Schedule>, IScheduleDataLoader
    {
        /// <summary>
        /// Both services go straight to the base class.
        /// </summary>
        public ScheduleDataLoader(IRepository<Schedule> repository, IDataLoaderContextAccessor dataLoader)
            : base(repository, dataLoader)
        { }

        /// <summary>
        /// Each batch loader gets its own cache key from GetKey, or the different value types would
        /// share one key and collide.
        /// </summary>
        public Task<IEnumerable<ScheduleActivity>> LoadScheduleActivitiesAsync(Schedule schedule) =>
            _dataLoader.Context.GetOrAddBatchLoader(GetKey(nameof(LoadScheduleActivitiesAsync)), (Func<IEnumerable<Schedule>, Task<IDictionary<Schedule, IEnumerable<ScheduleActivity>>>>)GetScheduleActivitiesAsync)
                .LoadAsync(schedule).GetResultAsync();

        /// <summary>
        /// The explicit cast turns the method group into the delegate type the batch loader takes,
        /// so the compiler can pick the overload and infer the key and value types. GetResultAsync
        /// awaits the batched value for this one schedule.
        /// </summary>
        public Task<IEnumerable<ScheduleExecutionEnvironment>> LoadScheduleExecutionEnvironmentsAsync(Schedule schedule) =>
            _dataLoader.Context.GetOrAddBatchLoader(GetKey(nameof(LoadScheduleExecutionEnvironmentsAsync)), (Func<IEnumerable<Schedule>, Task<IDictionary<Schedule, IEnumerable<ScheduleExecutionEnvironment>>>>)GetScheduleExecutionEnvironmentsAsync)
                .LoadAsync(schedule).GetResultAsync();

        /// <summary>
        /// Same pattern as above, using its own key and the notification-target batch function.
        /// </summary>
        public Task<IEnumerable<ScheduleNotification>> LoadScheduleNotificationTargetsAsync(Schedule schedule) =>
            _dataLoader.Context.GetOrAddBatchLoader(GetKey(nameof(LoadScheduleNotificationTargetsAsync)), (Func<IEnumerable<Schedule>, Task<IDictionary<Schedule, IEnumerable<ScheduleNotification>>>>)GetScheduleNotificationTargetsAsync)
                .LoadAsync(schedule).GetResultAsync();

        /// <summary>
        /// Same pattern, using its own key and the trigger batch function.
        /// </summary>
        public Task<IEnumerable<ScheduleTrigger>> LoadScheduleTriggersAsync(Schedule schedule) =>
            _dataLoader.Context.GetOrAddBatchLoader(GetKey(nameof(LoadScheduleTriggersAsync)), (Func<IEnumerable<Schedule>, Task<IDictionary<Schedule, IEnumerable<ScheduleTrigger>>>>)GetScheduleTriggersAsync)
                .LoadAsync(schedule).GetResultAsync();

        /// <summary>
        /// Same pattern, using its own key and the user-group-permission batch function.
        /// </summary>
        public Task<IEnumerable<ScheduleUserGroupPermissions>> LoadScheduleUserGroupPermissionsAsync(Schedule schedule) =>
            _dataLoader.Context.GetOrAddBatchLoader(GetKey(nameof(LoadScheduleUserGroupPermissionsAsync)), (Func<IEnumerable<Schedule>, Task<IDictionary<Schedule, IEnumerable<ScheduleUserGroupPermissions>>>>)GetScheduleUserGroupPermissionsAsync)
                .LoadAsync(schedule).GetResultAsync();

        /// <summary>
        /// With three schedules queued during one resolver pass, this runs once: one
        /// LoadActivitiesAsync call receives an array of three, and the result is a dictionary of
        /// three entries.
        /// </summary>
        private async Task<IDictionary<Schedule, IEnumerable<ScheduleActivity>>> GetScheduleActivitiesAsync(IEnumerable<Schedule> instances)
        {
            // This must be awaited before the loop, because the loop reads the Activities
            // collections that this call fills on these same instances.
            await _repository.LoadActivitiesAsync(instances.ToArray());

            var dict = new Dictionary<Schedule, IEnumerable<ScheduleActivity>>();

            foreach (var instance in instances)
            {
                // The indexer is used instead of Add, so a schedule that appears twice overwrites
                // its own entry rather than throwing.
                dict[instance] = instance.Activities;
            }

            return dict;
        }

        private async Task<IDictionary<Schedule, IEnumerable<ScheduleExecutionEnvironment>>> GetScheduleExecutionEnvironmentsAsync(IEnumerable<Schedule> instances)
        {
            // As with activities, the repository fills the collections before the loop reads them.
            await _repository.LoadExecutionEnvironmentsAsync(instances.ToArray());

            var dict = new Dictionary<Schedule, IEnumerable<ScheduleExecutionEnvironment>>();

            foreach (var instance in instances)
            {
                dict[instance] = instance.ExecutionEnvironments;
            }

            return dict;
        }

        private async Task<IDictionary<Schedule, IEnumerable<ScheduleNotification>>> GetScheduleNotificationTargetsAsync(IEnumerable<Schedule> instances)
        {
            // The repository fills NotificationTargets on each instance before the dictionary is
            // built.
            await _repository.LoadNotificationTargetsAsync(instances.ToArray());

            var dict = new Dictionary<Schedule, IEnumerable<ScheduleNotification>>();

            foreach (var instance in instances)
            {
                dict[instance] = instance.NotificationTargets;
            }

            return dict;
        }

        private async Task<IDictionary<Schedule, IEnumerable<ScheduleTrigger>>> GetScheduleTriggersAsync(IEnumerable<Schedule> instances)
        {
            // The repository fills Triggers on each instance before the dictionary is built.
            await _repository.LoadTriggersAsync(instances.ToArray());

            var dict = new Dictionary<Schedule, IEnumerable<ScheduleTrigger>>();

            foreach (var instance in instances)
            {
                dict[instance] = instance.Triggers;
            }

            return dict;
        }

        private async Task<IDictionary<Schedule, IEnumerable<ScheduleUserGroupPermissions>>> GetScheduleUserGroupPermissionsAsync(IEnumerable<Schedule> instances)
        {
            // The repository fills UserGroupPermissions on each instance before the dictionary is
            // built.
            await _repository.LoadUserGroupPermissionsAsync(instances.ToArray());

            var dict = new Dictionary<Schedule, IEnumerable<ScheduleUserGroupPermissions>>();

            foreach (var instance in instances)
            {
                dict[instance] = instance.UserGroupPermissions;
            }

            return dict;
        }
    }
}
