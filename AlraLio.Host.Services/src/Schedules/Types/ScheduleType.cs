/*
 * Exposes a Schedule entity as a GraphQL object. Scalar fields and the two enums are read straight
 * from the entity. Triggers, execution environments, activities, notification targets and group
 * permissions are fetched through IScheduleDataLoader. Triggers and notification targets each come
 * back from a single loader call as a mixed collection, which is then filtered by runtime type
 * into per-kind fields. The currentUser field passes the same Schedule on to ScheduleUserMetaType,
 * which works out the caller's rights.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Dtos.Schedules;
using AlraLio.Host.Services.Schedules.DataLoader;

namespace AlraLio.Host.Services.Schedules.Types
{
    public class ScheduleType : ObjectGraphType<Schedule>
    {
        /// <summary>
        /// Assigned only by the public constructor and read by the async resolvers when a query
        /// runs.
        /// </summary>
        private readonly IScheduleDataLoader _loader;

        /// <summary>
        /// Chains to the private constructor first, so the fields are registered before _loader is
        /// assigned. This works because the resolver lambdas read _loader only when a query
        /// executes, not when they are registered.
        /// </summary>
        public ScheduleType(IScheduleDataLoader loader)
            : this()
        {
            _loader = loader ?? throw new ArgumentNullException(nameof(loader));
        }

        private ScheduleType()
        {
            // The entity holds Id as a long, and it is exposed here as a GraphQL ID.
            Field<IdGraphType, long>("Id")
                .Resolve(x => x.Source.Id);

            Field("IsEnabled", x => x.IsEnabled)
                .Resolve(x => x.Source.IsEnabled);

            Field("DisplayName", x => x.DisplayName)
                .Resolve(x => x.Source.DisplayName);

            Field("Description", x => x.Description)
                .Resolve(x => x.Source.Description);

            Field("Version", x => x.Version)
                .Resolve(x => x.Source.Version);

            Field<ListGraphType<ScheduleOnceTriggerType>, IEnumerable<ScheduleOnceTrigger>>("OnceTriggers")
                .ResolveAsync(x => GetScheduleTriggersAsync<ScheduleOnceTrigger>(x));

            Field<ListGraphType<ScheduleDailyTriggerType>, IEnumerable<ScheduleDailyTrigger>>("DailyTriggers")
                .ResolveAsync(x => GetScheduleTriggersAsync<ScheduleDailyTrigger>(x));

            Field<ListGraphType<ScheduleWeeklyTriggerType>, IEnumerable<ScheduleWeeklyTrigger>>("WeeklyTriggers")
                .ResolveAsync(x => GetScheduleTriggersAsync<ScheduleWeeklyTrigger>(x));

            // The cast maps by underlying numeric value, not by name, so the domain enum and the
            // DTO enum must keep the same numbering.
            Field<EnumerationGraphType<ScheduleExecutionModeDto>>("ExecutionMode")
                .Resolve(x => (ScheduleExecutionModeDto)x.Source.ExecutionMode);

            Field<EnumerationGraphType<ScheduleNotificationConditionDto>>("NotificationCondition")
                .Resolve(x => (ScheduleNotificationConditionDto)x.Source.NotificationCondition);

            Field<ListGraphType<ScheduleExecutionEnvironmentType>, IEnumerable<ScheduleExecutionEnvironment>>("ExecutionEnvironments")
                .ResolveAsync(GetExecutionEnvironmentsAsync);

            Field<ListGraphType<ScheduleActivityType>, IEnumerable<ScheduleActivity>>("Activities")
                .ResolveAsync(GetActivitiesAsync);

            Field<ListGraphType<ScheduleMailAddressNotificationType>, IEnumerable<ScheduleMailAddressNotification>>("MailAddressNotificationTargets")
                .ResolveAsync(x => GetNotificationTargetsAsync<ScheduleMailAddressNotification>(x));

            Field<ListGraphType<ScheduleUserNotificationType>, IEnumerable<ScheduleUserNotification>>("UserNotificationTargets")
                .ResolveAsync(x => GetNotificationTargetsAsync<ScheduleUserNotification>(x));

            Field<ListGraphType<ScheduleUserGroupNotificationType>, IEnumerable<ScheduleUserGroupNotification>>("UserGroupNotificationTargets")
                .ResolveAsync(x => GetNotificationTargetsAsync<ScheduleUserGroupNotification>(x));

            // Resolves to the schedule itself. ScheduleUserMetaType then checks the current user's
            // rights against this schedule's Id, but only for the subfields the query selects.
            Field<ScheduleUserMetaType, Schedule>("currentUser")
                .Resolve(context => context.Source);

            Field<ListGraphType<ScheduleUserGroupPermissionsType>, IEnumerable<ScheduleUserGroupPermissions>>("UserGroupPermissions")
                .ResolveAsync(GetUserGroupPermissionsAsync);
        }

        /// <summary>
        /// Loads every trigger of the schedule and keeps only those of type T. As a result,
        /// OnceTriggers, DailyTriggers and WeeklyTriggers each make their own
        /// LoadScheduleTriggersAsync call for the same schedule. For example, a schedule with two
        /// once triggers and one weekly trigger yields two items, an empty list and one item. A
        /// trigger that is none of the three types appears in no field.
        /// </summary>
        private async Task<IEnumerable<T>> GetScheduleTriggersAsync<T>(IResolveFieldContext<Schedule> arg)
            where T : ScheduleTrigger
        {
            return (await _loader.LoadScheduleTriggersAsync(arg.Source)).OfType<T>();
        }

        /// <summary>
        /// Hands back the loader's task unchanged, with no filtering.
        /// </summary>
        private Task<IEnumerable<ScheduleExecutionEnvironment>> GetExecutionEnvironmentsAsync(IResolveFieldContext<Schedule> arg)
        {
            return _loader.LoadScheduleExecutionEnvironmentsAsync(arg.Source);
        }

        private Task<IEnumerable<ScheduleActivity>> GetActivitiesAsync(IResolveFieldContext<Schedule> arg)
        {
            return _loader.LoadScheduleActivitiesAsync(arg.Source);
        }

        /// <summary>
        /// Follows the same pattern as GetScheduleTriggersAsync. One loader call returns all
        /// notification targets mixed by kind, and OfType&lt;T&gt; keeps only the mail-address,
        /// user or user-group entries for the field being resolved.
        /// </summary>
        private async Task<IEnumerable<T>> GetNotificationTargetsAsync<T>(IResolveFieldContext<Schedule> arg)
            where T : ScheduleNotification
        {
            return (await _loader.LoadScheduleNotificationTargetsAsync(arg.Source)).OfType<T>();
        }

        /// <summary>
        /// Hands back the loader's task unchanged, with no filtering.
        /// </summary>
        private Task<IEnumerable<ScheduleUserGroupPermissions>> GetUserGroupPermissionsAsync(IResolveFieldContext<Schedule> arg)
        {
            return _loader.LoadScheduleUserGroupPermissionsAsync(arg.Source);
        }
    }
}
