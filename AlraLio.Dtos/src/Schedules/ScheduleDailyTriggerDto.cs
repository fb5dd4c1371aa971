namespace AlraLio.Dtos.Schedules
{
    /// <summary>
    /// Trigger that fires at the time in When and repeats by Interval, within ActivePeriod.
    /// </summary>
    public class ScheduleDailyTriggerDto
    {

        /// <summary>
        /// Specifies when the schedule is started [Hour:Minutes in UTC (24hrs)]
        /// </summary>
        public string When { get; set; }
        public int Interval { get; set; }

        public ScheduleActivePeriodDto ActivePeriod { get; set; }
    }
}
