/*
 * Recurring trigger that fires at a time of day on chosen weekdays, rendered as a six-field cron
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Domain.Schedules.Entities
{
    public class ScheduleWeeklyTrigger : ScheduleActivePeriodTrigger
    {
        public TimeSpan When { get; set; }

        public ICollection<DayOfWeek> DaysOfWeek { get; set; }

        public override string GenerateCron()
        {
            var dayCron = GetDaysOfWeekCron();
            var result = $"0 {When.Minutes} {When.Hours} * * {dayCron}";
            return result;
        }

        private string GetDaysOfWeekCron()
        {
            // DayOfWeek casts to 0 for Sunday through 6 for Saturday, so Monday and Friday at
            // 18:05 give "0 5 18 * * 1,5".
            var days = DaysOfWeek.Select(x => (int)x);
            var result = string.Join(",", days);
            return result;
        }
    }
}
