using System;
using System.Collections.Generic;

namespace AlraLio.Dtos.Schedules
{
    /// <summary>
    /// Trigger that fires at When on each day listed in DaysOfWeek; an empty list gives it no day
    /// to fire on.
    /// </summary>
    public class ScheduleWeeklyTriggerDto
    {
        /// <summary>
        /// Specifies when the schedule is started [Hour:Minutes in UTC (24hrs)]
        /// </summary>
        public string When { get; set; }

        /// <summary>
        /// Specifies what days the schedule should be executed
        /// </summary>
        public ICollection<DayOfWeek> DaysOfWeek { get; set; }

        /// <summary>
        /// Limits the weekly trigger to this window, which has an open end when EndAt is null.
        /// </summary>
        public ScheduleActivePeriodDto ActivePeriod { get; set; }
    }
}
