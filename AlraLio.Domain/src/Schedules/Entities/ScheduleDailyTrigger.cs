/*
 * Recurring trigger that fires at a time of day every few days, rendered as a six-field cron
 * string.
 */
using System;

namespace AlraLio.Domain.Schedules.Entities
{
    public class ScheduleDailyTrigger : ScheduleActivePeriodTrigger
    {
        public TimeSpan When { get; set; }
        public int Interval { get; set; }

        public override string GenerateCron()
        {
            var dayCron = GetDayIntervalCron();
            var result = $"0 {When.Minutes} {When.Hours} {dayCron} * *";
            return result;
        }

        private string GetDayIntervalCron()
        {
            var days = Interval + 1;
            var result = $"*/{days}";
            return result;
        }
    }
}
