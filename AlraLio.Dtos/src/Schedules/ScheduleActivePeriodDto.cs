/*
 * Window in which a trigger is active: a start, and an end that may be null.
 */
using System;

namespace AlraLio.Dtos.Schedules
{
    public class ScheduleActivePeriodDto
    {
        public DateTime StartAt { get; set; }
        public DateTime? EndAt { get; set; }
    }
}
