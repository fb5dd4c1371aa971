/*
 * Builds and edits a Schedule entity through chained setters, each of which returns the builder.
 * The constructor registers validations for the schedule's fields, triggers, permissions,
 * execution environments and activities. Any method that touches a child collection first calls a
 * matching Ensure method. That method asks the repository to load the collection and falls back to
 * an empty list if it is still null, so adds and clears act on the stored children. Each new child
 * gets a fresh id from the identity generator and uses the schedule's Id as its foreign key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.Repositories;
using AlraLio.Domain.Schedules.ValueObjects;
using AlraLio.Domain.Schedules.Validations;

namespace AlraLio.Domain.Schedules.Builders
{
    public class ScheduleBuilder : EntityBuilder<Schedule>
    {
        public ScheduleBuilder(IEntityBuilderServices<Schedule> services) : base(services)
        {
            // Rules that need no dependencies are registered as ready instances.
            Validations.AddInstance(new ScheduleDisplayNameValidation());
            Validations.AddInstance(new ScheduleDescriptionValidation());
            Validations.AddInstance(new ScheduleVersionValidation());
            Validations.AddInstance(new ScheduleNotificationTargetsValidation());
            Validations.AddInstance(new ScheduleTriggersValidation());
            Validations.AddInstance(new ScheduleActivePeriodTriggersValidation());
            Validations.AddInstance(new ScheduleDailyTriggersValidation());
            Validations.AddInstance(new ScheduleOnceTriggersValidation());
            Validations.AddInstance(new ScheduleWeeklyTriggersValidation());
            Validations.AddInstance(new ScheduleUserGroupPermissionsValidation());
            // These two are registered by type rather than as instances, so the validation set
            // creates them when it needs them.
            Validations.AddType<ScheduleExecutionEnvironmentValidation>();
            Validations.AddType<ScheduleActivitiesValidation>();
        }

        public ScheduleBuilder SetEnabled(bool enabled)
        {
            Instance.IsEnabled = enabled;
            return this;
        }

        public ScheduleBuilder SetDisplayName(string displayName)
        {
            Instance.DisplayName = displayName;
            return this;
        }

        public ScheduleBuilder SetDescription(string description)
        {
            Instance.Description = description;
            return this;
        }

        public ScheduleBuilder SetVersion(string version)
        {
            Instance.Version = version;
            return this;
        }

        public ScheduleBuilder AddOnceTrigger(DateTime when)
        {
            EnsureTriggersAreLoaded();
            // Once triggers fire at a single instant, so unlike daily and weekly triggers they get
            // no active period.
            Instance.Triggers.Add(new ScheduleOnceTrigger
            {
                Id = _services.IdentityGen.Next(),
                When = when,
                ScheduleId = Instance.Id
            });
            return this;
        }

        public ScheduleBuilder AddDailyTrigger(TimeSpan when, int interval, ScheduleActivePeriod activePeriod)
        {
            EnsureTriggersAreLoaded();
            // Interval is stored exactly as given; any range check is left to the registered
            // trigger validations.
            Instance.Triggers.Add(new ScheduleDailyTrigger
            {
                Id = _services.IdentityGen.Next(),
                ScheduleId = Instance.Id,
                ActivePeriod = activePeriod,
                When = when,
                Interval = interval
            });
            return this;
        }

        public ScheduleBuilder AddWeeklyTrigger(TimeSpan when, ICollection<DayOfWeek> daysOfWeek, ScheduleActivePeriod activePeriod)
        {
            EnsureTriggersAreLoaded();
            // The caller's daysOfWeek collection is stored by reference, so later changes to that
            // collection show up in the trigger.
            Instance.Triggers.Add(new ScheduleWeeklyTrigger
            {
                Id = _services.IdentityGen.Next(),
                ScheduleId = Instance.Id,
                ActivePeriod = activePeriod,
                When = when,
                DaysOfWeek = daysOfWeek
            });
            return this;
        }

        /// <summary>
        /// This changes the trigger that is passed in directly and doesn't load or search the
        /// schedule's triggers, so the caller must pass a trigger from this schedule.
        /// </summary>
        public ScheduleBuilder SetTriggerBackgroundId(ScheduleTrigger trigger, string backgroundJobId)
        {
            trigger.BackgroundJobId = backgroundJobId;
            return this;
        }

        public ScheduleBuilder SetExecutionMode(ScheduleExecutionMode mode)
        {
            Instance.ExecutionMode = mode;
            return this;
        }

        public ScheduleBuilder SetNotificationCondition(ScheduleNotificationCondidtion condition)
        {
            Instance.NotificationCondition = condition;
            return this;
        }

        public ScheduleBuilder AddExecutionEnvironment(string serverName, long environmentId)
        {
            EnsureExecutionEnvironmentsAreLoaded();
            var executionEnvironment = new ScheduleExecutionEnvironment(
                _services.IdentityGen.Next(), Instance.Id, environmentId, serverName);
            Instance.ExecutionEnvironments.Add(executionEnvironment);
            return this;
        }

        public ScheduleBuilder AddActivity(long activityId, int sortKey)
        {
            EnsureActivitiesAreLoaded();
            // Each call adds a new entry, even when the same activityId is already present;
            // sortKey is stored as given.
            var scheduleActivity = new ScheduleActivity(
                _services.IdentityGen.Next(),
                Instance.Id,
                activityId,
                sortKey);
            Instance.Activities.Add(scheduleActivity);
            return this;
        }

        public ScheduleBuilder AddMailAddressNotificationTarget(string address)
        {
            EnsureNotificationTargetsAreLoaded();
            var target = new ScheduleMailAddressNotification(_services.IdentityGen.Next(), Instance.Id, address);
            Instance.NotificationTargets.Add(target);
            return this;
        }

        public ScheduleBuilder AddUserNotificationTarget(long userId)
        {
            EnsureNotificationTargetsAreLoaded();
            var target = new ScheduleUserNotification(_services.IdentityGen.Next(), Instance.Id, userId);
            Instance.NotificationTargets.Add(target);
            return this;
        }

        public ScheduleBuilder AddUserGroupNotificationTarget(long userGroupId)
        {
            EnsureNotificationTargetsAreLoaded();
            var target = new ScheduleUserGroupNotification(_services.IdentityGen.Next(), Instance.Id, userGroupId);
            Instance.NotificationTargets.Add(target);
            return this;
        }

        /// <summary>
        /// Loading before clearing means the stored triggers are removed too, not just an empty
        /// in-memory list.
        /// </summary>
        public ScheduleBuilder ClearTriggers()
        {
            EnsureTriggersAreLoaded();
            Instance.Triggers.Clear();
            return this;
        }

        public ScheduleBuilder ClearNotificationTargets()
        {
            EnsureNotificationTargetsAreLoaded();
            Instance.NotificationTargets.Clear();
            return this;
        }

        public ScheduleBuilder ClearExecutionEnvironments()
        {
            EnsureExecutionEnvironmentsAreLoaded();
            Instance.ExecutionEnvironments.Clear();
            return this;
        }

        public ScheduleBuilder ClearActivities()
        {
            EnsureActivitiesAreLoaded();
            Instance.Activities.Clear();
            return this;
        }

        public ScheduleBuilder AddOrUpdateUserGroupPermissions(long userGroupId, Action<ScheduleUserGroupPermissions> setter)
        {
            EnsureUserGroupPermissionsAreLoaded();
            // The lookup uses the user group, so repeat calls for the same group update one
            // permission instead of adding duplicates.
            var permission = Instance.UserGroupPermissions.FirstOrDefault(x => x.UserGroupId == userGroupId);
            if (permission == null)
            {
                // The new permission gets both the navigation and the foreign key, so it links to
                // this schedule whether or not the schedule is saved yet.
                permission = new ScheduleUserGroupPermissions(_services.IdentityGen.Next())
                {
                    Schedule = Instance,
                    ScheduleId = Instance.Id,
                    UserGroupId = userGroupId
                };
                Instance.UserGroupPermissions.Add(permission);
            }
            // The setter runs on both new and existing permissions; a null setter throws
            // NullReferenceException, and by then any new permission has already been added.
            setter(permission);
            return this;
        }

        public ScheduleBuilder RemoveUserGroupPermissions(long userGroupId)
        {
            EnsureUserGroupPermissionsAreLoaded();
            var permission = Instance.UserGroupPermissions.FirstOrDefault(x => x.UserGroupId == userGroupId);
            // Removing a group that has no permission entry does nothing.
            if (permission != null)
            {
                Instance.UserGroupPermissions.Remove(permission);
            }
            return this;
        }

        public ScheduleBuilder AddOwnerUserGroupPermissions(long userGroupId)
        {
            // Owner rights are applied through the same add-or-update path, so a group that
            // already has a permission entry is upgraded in place.
            return AddOrUpdateUserGroupPermissions(userGroupId, (permission) =>
            {
                permission.AsOwner();
            });
        }

        public ScheduleBuilder ClearUserGroupPermissions()
        {
            EnsureUserGroupPermissionsAreLoaded();
            Instance.UserGroupPermissions.Clear();
            return this;
        }

        private void EnsureTriggersAreLoaded()
        {
            // The repository load runs first; the null check covers the case where loading leaves
            // Triggers unset, such as a new schedule.
            _services.Repository.LoadTriggers(Instance);
            if (Instance.Triggers == null)
            {
                Instance.Triggers = new List<ScheduleTrigger>();
            }
        }

        private void EnsureExecutionEnvironmentsAreLoaded()
        {
            // Same load-then-default pattern as for triggers, so Add and Clear never operate on a
            // null ExecutionEnvironments list.
            _services.Repository.LoadExecutionEnvironments(Instance);
            if (Instance.ExecutionEnvironments == null)
            {
                Instance.ExecutionEnvironments = new List<ScheduleExecutionEnvironment>();
            }
        }

        private void EnsureActivitiesAreLoaded()
        {
            // Same pattern for activities.
            _services.Repository.LoadActivities(Instance);
            if (Instance.Activities == null)
            {
                Instance.Activities = new List<ScheduleActivity>();
            }
        }

        private void EnsureNotificationTargetsAreLoaded()
        {
            // Same pattern for the notification targets; mail, user and user-group targets all
            // share this one list.
            _services.Repository.LoadNotificationTargets(Instance);
            if (Instance.NotificationTargets == null)
            {
                Instance.NotificationTargets = new List<ScheduleNotification>();
            }
        }

        private void EnsureUserGroupPermissionsAreLoaded()
        {
            // Same pattern for user-group permissions; the add, update, remove and clear methods
            // all depend on this list being non-null.
            _services.Repository.LoadUserGroupPermissions(Instance);
            if (Instance.UserGroupPermissions == null)
            {
                Instance.UserGroupPermissions = new List<ScheduleUserGroupPermissions>();
            }
        }
    }
}
