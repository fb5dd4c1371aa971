using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    /// <summary>
    /// One activity status filter value attached to a schedule.
    /// </summary>
    public class ScheduleActivityStatusFilter
    {
        /// <summary>
        /// Primary Key
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Collection of Activity status used as filter
        /// </summary>
        public ScheduleActivityStatusFilterEnum ActivityStatusFilter { get; set; }

        /// <summary>
        /// Schedule Id
        /// </summary>
        public int ScheduleId { get; set; }

        /// <summary>
        /// Schedule
        /// </summary>
        public virtual Schedule Schedule { get; set; }

    }
}
