/*
 * Exposes GraphQL mutations to create, update, delete and manually trigger schedules. Create and
 * update take the same input object. They check the caller's access to the listed user groups,
 * activities and execution environments before any builder runs, then share one routine that maps
 * the input onto the builder. Delete and trigger check per-schedule rights first. Trigger does not
 * run the schedule inline; it enqueues a background job carrying only the schedule id and the
 * caller's user id. The private constructor registers the fields, and the public one stores the
 * injected services that the resolvers use later.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.BackgroundJobs;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Schedules.Builders;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.ValueObjects;
using AlraLio.Domain.Playback.Services;
using AlraLio.Dtos.Schedules;
using AlraLio.Host.Services.Schedules.Inputs;
using AlraLio.Host.Services.Schedules.Types;
using AlraLio.Dtos.Identity;

namespace AlraLio.Host.Services.Schedules
{
    public class SchedulesModuleMutation : ObjectGraphType
    {
        private readonly IManager<Schedule, ScheduleBuilder> _schedules;
        private readonly IAuthContextAccessor _authAccessor;
        private readonly IEntityAccessControl<Schedule> _accessControl;
        private readonly IActivityAccessControl _activityAccessControl;
        private readonly IEntityAccessControl<EnvironmentSettings> _environmentAccessControl;
        private readonly IBackgroundJobManager _backgroundJobManager;

        /// <summary>
        /// createSchedule and trigger are registered with synchronous resolvers, while update and
        /// delete use async ones.
        /// </summary>
        private SchedulesModuleMutation()
        {
            Field<ScheduleType, Schedule>("createSchedule")
               .Description("Cria novo agendamento")
               .Argument<NonNullGraphType<ScheduleInput>>("data", "Informações do agendamento criado")
               .Resolve(CreateSchedule);

            Field<ScheduleType, Schedule>("updateSchedule")
               .Description("Atualizar um agendamento")
               .Argument<NonNullGraphType<IdGraphType>>("id", "Identificador do agendamento")
               .Argument<NonNullGraphType<ScheduleInput>>("data", "Novas informações do agendamento")
               .ResolveAsync(UpdateScheduleAsync);

            Field<BooleanGraphType, bool>("deleteSchedule")
               .Description("Apagar um agendamento")
               .Argument<NonNullGraphType<IdGraphType>>("id", "Identificador do agendamento")
               .ResolveAsync(DeleteScheduleAsync);

            Field<BooleanGraphType, bool>("trigger")
               .Description("Criar uma execução para um agendamento")
               .Argument<NonNullGraphType<IdGraphType>>("id", "Identificador do agendamento")
               .Resolve(TriggerSchedule);
        }

        /// <summary>
        /// Chains to the private constructor, so field registration happens before the dependency
        /// null checks.
        /// </summary>
        public SchedulesModuleMutation(
            IManager<Schedule, ScheduleBuilder> schedules,
            IAuthContextAccessor authAccessor,
            IEntityAccessControl<Schedule> accessControl,
            IActivityAccessControl activityAccessControl,
            IEntityAccessControl<EnvironmentSettings> environmentAccessControl,
            IBackgroundJobManager backgroundJobManager)
           : this()
        {
            _schedules = schedules ?? throw new ArgumentNullException(nameof(schedules));
            _authAccessor = authAccessor ?? throw new ArgumentNullException(nameof(authAccessor));
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof(accessControl));
            _activityAccessControl = activityAccessControl ?? throw new ArgumentNullException(nameof(activityAccessControl));
            _environmentAccessControl = environmentAccessControl ?? throw new ArgumentNullException(nameof(environmentAccessControl));
            _backgroundJobManager = backgroundJobManager ?? throw new ArgumentNullException(nameof(backgroundJobManager));
        }

        /// <summary>
        /// Every collection section is cleared before it is refilled, so an edit replaces
        /// permissions, activities, triggers, environments and notification targets instead of
        /// merging with the stored ones. The section order is fixed here, and all three trigger
        /// kinds are cleared once, together, before any are added.
        /// </summary>
        private void BuildSchedule(ScheduleDto data, ScheduleBuilder builder)
        {
            builder.SetDisplayName(data.DisplayName);
            builder.SetDescription(data.Description);
            builder.SetEnabled(data.IsEnabled);
            // Plain integer-to-enum casts with no range check; an undefined number passes through
            // as that numeric enum value.
            builder.SetExecutionMode((ScheduleExecutionMode)data.ExecutionMode);
            builder.SetNotificationCondition((ScheduleNotificationCondidtion)data.NotificationCondition);

            builder.ClearUserGroupPermissions();

            data.UserGroupPermissions
                .IfNotNullOrEmptyForEach(permissions =>
                {
                    builder.AddOrUpdateUserGroupPermissions(permissions.UserGroupId, setter =>
                    {
                        setter.CanModify = permissions.CanModify;
                        setter.CanDelete = permissions.CanDelete;
                        setter.CanManagePermissions = permissions.CanManagePermissions;
                    });
                });

            builder.ClearActivities();

            data.Activities.IfNotNullOrEmptyForEach(activity =>
            {
                builder.AddActivity(activity.ActivityId, activity.SortKey);
            });

            builder.ClearTriggers();

            data.OnceTriggers.IfNotNullOrEmptyForEach(trigger =>
            {
                // WhenTime must parse as a TimeSpan, or TimeSpan.Parse throws. For example,
                // WhenDate 2/3 of some year with WhenTime "14:30:45" becomes that date at
                // 14:30:00, because the seconds are dropped on the next line.
                var whenTime = TimeSpan.Parse(trigger.WhenTime);
                // The DateTime is built with unspecified Kind, so no time-zone conversion happens
                // here.
                var when = new DateTime(trigger.WhenDate.Year, trigger.WhenDate.Month, trigger.WhenDate.Day, whenTime.Hours, whenTime.Minutes, 0);
                builder.AddOnceTrigger(when);
            });

            data.DailyTriggers.IfNotNullOrEmptyForEach(trigger =>
            {
                var when = TimeSpan.Parse(trigger.When);

                // ActivePeriod is read directly, so every daily trigger in the input must carry
                // one.
                builder.AddDailyTrigger(when, trigger.Interval, new ScheduleActivePeriod
                {
                    StartAt = trigger.ActivePeriod.StartAt,
                    EndAt = trigger.ActivePeriod.EndAt
                });
            });

            data.WeeklyTriggers.IfNotNullOrEmptyForEach(trigger =>
            {
                var when = TimeSpan.Parse(trigger.When);

                // Same shape as the daily case, but carries DaysOfWeek instead of an interval;
                // ActivePeriod is again required.
                builder.AddWeeklyTrigger(when, trigger.DaysOfWeek, new ScheduleActivePeriod
                {
                    StartAt = trigger.ActivePeriod.StartAt,
                    EndAt = trigger.ActivePeriod.EndAt
                });
            });

            builder.ClearExecutionEnvironments();

            data.ExecutionEnvironments.IfNotNullOrEmptyForEach(executionEnvironment =>
            {
                builder.AddExecutionEnvironment(executionEnvironment.ServerName, executionEnvironment.EnvironmentId);
            });

            builder.ClearNotificationTargets();

            data.UserNotificationTargets.IfNotNullOrEmptyForEach(target => { builder.AddUserNotificationTarget(target.UserId); });
            data.MailAddressNotificationTargets.IfNotNullOrEmptyForEach(target => { builder.AddMailAddressNotificationTarget(target.MailAddress); });
            data.UserGroupNotificationTargets.IfNotNullOrEmptyForEach(target => { builder.AddUserGroupNotificationTarget(target.UserGroupId); });
        }

        /// <summary>
        /// UserGroupPermissions is enumerated directly here, so it must be non-null for create,
        /// even though BuildSchedule tolerates a missing list.
        /// </summary>
        private Schedule CreateSchedule(IResolveFieldContext<object> arg)
        {
            var data = arg.GetArgument<ScheduleDto>("data");
            _authAccessor.Context.CheckUserGroupAccess(data.UserGroupPermissions.Select(x => x.UserGroupId).ToArray());
            ThrowIfDoesNotHaveAccessToAnyActivity(data);
            ThrowIfDoesNotHaveAccessToAnyEnvironment(data);

            return _schedules.Create(builder =>
            {
                // Version is set only when creating; updates leave the stored version as it is.
                builder.SetVersion(data.Version);
                BuildSchedule(data, builder);
            });
        }

        /// <summary>
        /// The modify check on the stored schedule runs first, so a caller without edit rights is
        /// refused before the new payload is validated.
        /// </summary>
        private async Task<Schedule> UpdateScheduleAsync(IResolveFieldContext<object> arg)
        {
            var id = arg.GetArgument<long>("id");
            var data = arg.GetArgument<ScheduleDto>("data");

            await _accessControl.CheckCurrentUserCanModifyAsync(id);
            _authAccessor.Context.CheckUserGroupAccess(data.UserGroupPermissions.Select(x => x.UserGroupId).ToArray());
            ThrowIfDoesNotHaveAccessToAnyActivity(data);
            ThrowIfDoesNotHaveAccessToAnyEnvironment(data);

            return await _schedules.EditAsync(id, builder =>
            {
                BuildSchedule(data, builder);
            });
        }

        /// <summary>
        /// Returns true whenever Remove returns. Any failure surfaces as an exception from the
        /// delete check or from the repository.
        /// </summary>
        private async Task<bool> DeleteScheduleAsync(IResolveFieldContext<object> arg)
        {
            var id = arg.GetArgument<long>("id");

            await _accessControl.CheckCurrentUserCanDeleteAsync(id);

            _schedules.Repository.Remove(id);

            return true;
        }

        /// <summary>
        /// Checks existence before access, so an unknown id yields EntityNotFoundException rather
        /// than an access error. The async access check is blocked on synchronously because this
        /// resolver is synchronous.
        /// </summary>
        private bool TriggerSchedule(IResolveFieldContext<object> arg)
        {
            var scheduleId = arg.GetArgument<long>("id");
            var currentUserId = GetCurrentUserId();

            if (!ScheduleExists(scheduleId))
            {
                throw new EntityNotFoundException("O Agendamento não existe");
            }

            _accessControl.CheckCurrentUserHasAccessAsync(scheduleId).GetAwaiter().GetResult();

            // Only the two ids are captured in the job expression, not the loaded schedule. The
            // request is created when the background job runs, not during this call.
            _backgroundJobManager.Enqueue<IScheduleRequestManager>(manager => manager.CreateScheduleRequestFromSchedule(scheduleId, currentUserId));

            return true;
        }

        /// <summary>
        /// Any exception while reading the auth context or the current user makes this return 1
        /// instead of propagating.
        /// </summary>
        private long GetCurrentUserId()
        {
            try
            {
                return _authAccessor.Context.CurrentUser.Id;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        /// <summary>
        /// Asks the repository only whether some schedule has this id, without loading the entity.
        /// </summary>
        private bool ScheduleExists(long scheduleId)
        {
            return _schedules.Repository.Any(x => x.Id == scheduleId);
        }

        /// <summary>
        /// Checks each listed activity in order, blocking on each async check. The first exception
        /// raised by a check propagates and stops the loop; a null or empty list checks nothing.
        /// </summary>
        private void ThrowIfDoesNotHaveAccessToAnyActivity(ScheduleDto schedule)
        {
            if (schedule.Activities != null && schedule.Activities.Any())
            {
                foreach (var activity in schedule.Activities)
                {
                    _activityAccessControl.CheckCurrentUserHasAccessByActivityAsync(activity.ActivityId).GetAwaiter().GetResult();
                }
            }
        }

        /// <summary>
        /// Mirrors the activity check for execution environments, using EnvironmentId from each
        /// entry; a null or empty list passes.
        /// </summary>
        private void ThrowIfDoesNotHaveAccessToAnyEnvironment(ScheduleDto schedule)
        {
            if (schedule.ExecutionEnvironments != null && schedule.ExecutionEnvironments.Any())
            {
                foreach (var executionEnvironment in schedule.ExecutionEnvironments)
                {
                    _environmentAccessControl.CheckCurrentUserHasAccessAsync(executionEnvironment.EnvironmentId).GetAwaiter().GetResult();
                }
            }
        }
    }
}
