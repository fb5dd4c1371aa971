/*
 * Generic handler that EventBusExtensions closes over each ScheduleRecurringTrigger type. When
 * such a trigger is created, it registers a recurring background job for it if its schedule is
 * enabled.
 */
using System;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Events;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.Services;

namespace AlraLio.Domain.Schedules.Events
{
    public class OnScheduleRecurringTriggerCreatedAddBackgroundJobTrigger<T> : IEventHandler<EntityCreated<T>>
        where T : ScheduleRecurringTrigger
    {
        private readonly IScheduleBackgroundJobTriggersManager _scheduleTriggersManager;

        public OnScheduleRecurringTriggerCreatedAddBackgroundJobTrigger(IScheduleBackgroundJobTriggersManager scheduleTriggersManager)
        {
            _scheduleTriggersManager = scheduleTriggersManager ?? throw new ArgumentNullException(nameof(scheduleTriggersManager));
        }

        public void Execute(EntityCreated<T> args)
        {
            // Reads the Schedule navigation, which must be loaded on the created trigger or this
            // throws. A disabled schedule's triggers get no job.
            if (args.Entity.Schedule.IsEnabled)
            {
                _scheduleTriggersManager.AddBackgroundJobTriggerFromScheduleRecurringTrigger(args.Entity);
            }
        }
    }
}
