/*
 * Reacts to a user group modification event and, once the group is soft deleted, cleans up the
 * schedules it had permissions on. For each schedule from GetSchedules it checks the permissions
 * held by the other groups. With none left, the schedule is removed. With no owner among them,
 * every remaining group is promoted to owner. Otherwise only the deleted group's entry is dropped.
 * Edits go through the schedule manager, and the deleted group's rows are then removed from the
 * permissions repository.
 */
using System;
using System.Linq;

using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Events;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Schedules.Builders;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Identity.Events
{
    public partial class OnUserGroupDeletedDeleteSchedules
        : IEventHandler<EntityModified<UserGroup>>
    {
        private readonly IRepository<ScheduleUserGroupPermissions> _permissions;
        private readonly IManager<Schedule, ScheduleBuilder> _schedulesManager;

        public OnUserGroupDeletedDeleteSchedules(
            IRepository<ScheduleUserGroupPermissions> permissions,
            IManager<Schedule, ScheduleBuilder> schedulesManager)
        {
            _permissions = permissions ?? throw new ArgumentNullException(nameof(permissions));
            _schedulesManager = schedulesManager ?? throw new ArgumentNullException(nameof(schedulesManager));
        }

        public void Execute(EntityModified<UserGroup> args)
        {
            // Modifications of a group whose DeletedAt is unset are ignored.
            if (args.Entity.DeletedAt.HasValue)
            {
                long userGroupId = args.Entity.Id;
                Schedule[] schedules = GetSchedules(userGroupId);

                foreach (Schedule schedule in schedules)
                {
                    // Leaves out the deleted group, so the array holds only groups that keep
                    // access. An empty array means the deleted group was the only one.
                    ScheduleUserGroupPermissions[] permissions = schedule.UserGroupPermissions.Where(x => x.UserGroupId != userGroupId).ToArray();

                    if (HasntAnyUserGroupPermission(permissions))
                        DeleteSchedule(schedule);

                    else
                    {
                        // Example: group 5 is deleted, group 7 has only CanModify and group 9 has
                        // only CanDelete. Neither 7 nor 9 passes IsOwner, so both become owners.
                        // If 7 had all three flags, only 5's entry would be removed.
                        if (HasntAnyOwnerUserGroup(permissions))
                            SetOthersUserGroupAsOwner(schedule, userGroupId, permissions);

                        else
                            RemoveUserGroupPermission(schedule, userGroupId);

                        // Runs after either edit branch and removes the deleted group's rows for
                        // this schedule directly through the repository. It is not reached when
                        // the schedule itself was deleted.
                        _permissions.Remove(x => x.UserGroupId == userGroupId && x.ScheduleId == schedule.Id);
                    }

                }
            }
        }
        /// <summary>
        /// Removes the deleted group first, then applies AsOwner to each remaining group through
        /// AddOrUpdateUserGroupPermissions, all inside one Edit call.
        /// </summary>
        private void SetOthersUserGroupAsOwner(Schedule schedule, long userGroupIdToRemove, System.Collections.Generic.IEnumerable<ScheduleUserGroupPermissions> permissions)
        {
            _schedulesManager.Edit(schedule.Id, x =>
            {
                x.RemoveUserGroupPermissions(userGroupIdToRemove);

                foreach (var permission in permissions)
                    x.AddOrUpdateUserGroupPermissions(permission.UserGroupId, y => { y.AsOwner(); });
            });
        }
        private void RemoveUserGroupPermission(Schedule schedule, long userGroupId)
        {
            _schedulesManager.Edit(schedule.Id, x =>
            {
                x.RemoveUserGroupPermissions(userGroupId);
            });
        }
        private void DeleteSchedule(Schedule schedule)
        {
            _schedulesManager.Repository.Remove(schedule);
        }
        private static bool HasntAnyOwnerUserGroup(System.Collections.Generic.IEnumerable<ScheduleUserGroupPermissions> permissions)
        {
            return !permissions.Any(x => x.IsOwner());
        }
        private static bool HasntAnyUserGroupPermission(System.Collections.Generic.IEnumerable<ScheduleUserGroupPermissions> permissions)
        {
            return !permissions.Any();
        }
    }
}
