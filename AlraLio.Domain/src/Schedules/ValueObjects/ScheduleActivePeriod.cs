/*
 * Holds a trigger's active period: a required start and an optional end.
 */
using System;

namespace AlraLio.Domain.Schedules.ValueObjects
{
    public class ScheduleActivePeriod
    {
        public DateTime StartAt { get; set; }
        public DateTime? EndAt { get; set; }
    }
}
