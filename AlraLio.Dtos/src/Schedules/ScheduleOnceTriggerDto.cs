using System;

namespace AlraLio.Dtos.Schedules
{
    /// <summary>
    /// Trigger that fires a single time. The date comes from WhenDate, and the time of day comes
    /// separately from WhenTime.
    /// </summary>
    public class ScheduleOnceTriggerDto
    {

        public DateTime WhenDate { get; set; }

        /// <summary>
        /// Time in UTC with 24hrs format (i.e. 14:30:00)
        /// </summary>
        public string WhenTime { get; set; }

    }
}
