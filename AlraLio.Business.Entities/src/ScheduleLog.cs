/*
 * Entry in a schedule's execution log. It links a schedule to the playback log of one run,
 * together with an execution id.
 */
namespace AlraLio.Business.Entities
{
    public class ScheduleLog
    {
        public int Id { get; set; }

        /// <summary>
        /// No foreign-key id property is declared for PlaybackLog, only the navigation.
        /// </summary>
        public virtual PlaybackLog PlaybackLog { get; set; }

        public int ScheduleId { get; set; }

        public virtual Schedule Schedule { get; set; }

        /// <summary>
        /// AIAccess executionId
        /// </summary>
        public string ExecutionId { get; set; }
    }
}
