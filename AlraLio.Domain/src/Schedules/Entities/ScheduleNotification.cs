namespace AlraLio.Domain.Schedules.Entities
{
    /// <summary>
    /// Represents a Schedule result notification target.
    /// </summary>
    public abstract class ScheduleNotification : ScheduleRelationship
    {
        /// <summary>
        /// Parameterless constructors are for materialisation. Code that creates a target passes
        /// ids.
        /// </summary>
        protected ScheduleNotification() : base() { }

        protected ScheduleNotification(long id, long scheduleId) : base(id, scheduleId) { }
    }
}
