/*
 * On a schedule's deletion event, asks the triggers manager to drop the background jobs tied to
 * that schedule id.
 */
using System;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Events;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.Services;

namespace AlraLio.Domain.Schedules.Events
{
    public class OnScheduleDeletedRemoveAllBackgroundJobTriggers : IEventHandler<EntityDeleted<Schedule>>
    {
        private readonly IScheduleBackgroundJobTriggersManager _scheduleTriggersManager;

        public OnScheduleDeletedRemoveAllBackgroundJobTriggers(IScheduleBackgroundJobTriggersManager scheduleTriggersManager)
        {
            _scheduleTriggersManager = scheduleTriggersManager ?? throw new ArgumentNullException(nameof(scheduleTriggersManager));
        }

        public void Execute(EntityDeleted<Schedule> args)
        {
            // Runs for every EntityDeleted<Schedule>, whether or not DeletedAt is set, and passes
            // only the id.
            _scheduleTriggersManager.RemoveBackgroundJobTriggersFromSchedule(args.Entity.Id);
        }
    }
}
