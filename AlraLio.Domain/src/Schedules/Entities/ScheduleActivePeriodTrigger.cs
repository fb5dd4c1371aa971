/*
 * Recurring trigger base that also carries a ScheduleActivePeriod value.
 */
using AlraLio.Domain.Schedules.ValueObjects;

namespace AlraLio.Domain.Schedules.Entities
{
    public abstract class ScheduleActivePeriodTrigger : ScheduleRecurringTrigger
    {
        public ScheduleActivePeriod ActivePeriod { get; set; }
    }
}
