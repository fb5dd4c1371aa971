/*
 * Generic handler that EventBusExtensions closes over each ScheduleOnceTrigger type. When such a
 * trigger is created, it registers a background job for it if its schedule is enabled.
 */
using System;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Events;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.Services;

namespace AlraLio.Domain.Schedules.Events
{
    public class OnScheduleOnceTriggerCreatedAddBackgroundJobTrigger<T> : IEventHandler<EntityCreated<T>>
        where T : ScheduleOnceTrigger
    {
        private readonly IScheduleBackgroundJobTriggersManager _scheduleTriggersManager;

        public OnScheduleOnceTriggerCreatedAddBackgroundJobTrigger(IScheduleBackgroundJobTriggersManager scheduleTriggersManager)
        {
            _scheduleTriggersManager = scheduleTriggersManager ?? throw new ArgumentNullException(nameof(scheduleTriggersManager));
        }

        public void Execute(EntityCreated<T> args)
        {
            // Reads the Schedule navigation, which must be loaded on the created trigger or this
            // throws. A disabled schedule's triggers get no job.
            if (args.Entity.Schedule.IsEnabled)
            {
                _scheduleTriggersManager.AddBackgroundJobTriggerFromOnceTrigger(args.Entity);
            }
        }
    }
}
