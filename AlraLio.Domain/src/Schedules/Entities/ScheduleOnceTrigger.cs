/*
 * Trigger that carries a single DateTime for one run.
 */
using System;

namespace AlraLio.Domain.Schedules.Entities
{
    public class ScheduleOnceTrigger : ScheduleTrigger
    {
        public DateTime When { get; set; }
    }
}
