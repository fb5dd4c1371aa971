using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Dtos.Schedules
{
    /// <summary>
    /// Links one activity to a schedule; the position comes from SortKey rather than from the order
    /// of the collection.
    /// </summary>
    public class ScheduleActivityDto
    {
        /// <summary>
        /// Number representing the order of activities within the schedule
        /// </summary>
        public int SortKey { get; set; }

        public long ActivityId { get; set; }

        public ActivityDto Activity { get; set; }
    }
}
