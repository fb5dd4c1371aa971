/*
 * Generic handler that EventBusExtensions closes over each ScheduleRecurringTrigger type; it
 * removes the background job of a deleted recurring trigger.
 */
using System;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Events;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.Services;

namespace AlraLio.Domain.Schedules.Events
{
    public class OnScheduleRecurringTriggerDeletedRemoveBackgroundJobTrigger<T> : IEventHandler<EntityDeleted<T>>
        where T : ScheduleRecurringTrigger
    {
        private readonly IScheduleBackgroundJobTriggersManager _scheduleTriggersManager;

        public OnScheduleRecurringTriggerDeletedRemoveBackgroundJobTrigger(IScheduleBackgroundJobTriggersManager scheduleTriggersManager)
        {
            _scheduleTriggersManager = scheduleTriggersManager ?? throw new ArgumentNullException(nameof(scheduleTriggersManager));
        }

        public void Execute(EntityDeleted<T> args)
        {
            // Unlike the create handler, this does not check Schedule.IsEnabled, so the removal
            // request is made for every deleted trigger.
            _scheduleTriggersManager.RemoveBackgroundJobTriggerFromScheduleRecurringTrigger(args.Entity);
        }
    }
}
