/*
 * Places one activity in a schedule at a given Order, with its own ExecuteIC flag.
 */
namespace AlraLio.Common.Contracts.Dtos
{
    public class ScheduleActivityDto
    {
        #region Public Properties

        public int ScheduleId { get; set; }
        public int ActivityId { get; set; }
        public int Order { get; set; }
        public virtual ActivityEntityBaseDto ActivityEntityBase { get; set; }
        public bool ExecuteIC { get; set; }

        #endregion Public Properties
    }
}
