using System.Collections.Generic;
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Days of week selected for schedule recurrence
    /// </summary>
    public class DaysOfWeek
    {
        /// <summary>
        /// One selectable weekday, shared by many schedules.
        /// </summary>
        public int Id { get; set; }
        public AlraLioDaysOfWeek Day { get; set; }
        public virtual ICollection<Schedule> Schedules { get; set; }
    }
}
