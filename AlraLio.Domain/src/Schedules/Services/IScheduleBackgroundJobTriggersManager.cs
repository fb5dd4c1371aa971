/*
 * Keeps background job triggers in step with schedule triggers. There is one add method and one
 * remove method for each trigger kind, once and recurring, plus a removal keyed only by schedule
 * ID that needs no trigger object.
 */
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Services
{
    public interface IScheduleBackgroundJobTriggersManager
    {
        void AddBackgroundJobTriggerFromOnceTrigger(ScheduleOnceTrigger onceTrigger);
        void AddBackgroundJobTriggerFromScheduleRecurringTrigger(ScheduleRecurringTrigger recurringTrigger);
        void RemoveBackgroundJobTriggerFromScheduleOnceTrigger(ScheduleOnceTrigger onceTrigger);
        void RemoveBackgroundJobTriggerFromScheduleRecurringTrigger(ScheduleRecurringTrigger recurringTrigger);
        void RemoveBackgroundJobTriggersFromSchedule(long scheduleId);
    }
}
