namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Model table that creates a one to many relationship between 
    /// Schedule and Activity
    /// </summary>
    public class ScheduleActivity
    {
        /// <summary>
        /// Composite link between schedule and activity; Order sets run order.
        /// </summary>
        public int ScheduleId { get; set; }

        public int ActivityId { get; set; }

        /// <summary>
        /// Order to run activity (Play List)
        /// </summary>
        public int Order { get; set; }

        public virtual Schedule Schedule { get; set; }
        /// <summary>
        /// ExecuteIC here is set per schedule entry, apart from the activity's own flag.
        /// </summary>
        public virtual ActivityEntityBase ActivityEntityBase { get; set; }

        public bool ExecuteIC { get; set; }
    }
}
