/*
 * Repeating trigger base; subclasses render their rule as cron.
 */
namespace AlraLio.Domain.Schedules.Entities
{
    public abstract class ScheduleRecurringTrigger : ScheduleTrigger
    {
        public abstract string GenerateCron();
    }
}
