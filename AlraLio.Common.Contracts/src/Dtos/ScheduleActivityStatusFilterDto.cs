/*
 * Links a schedule to one activity status filter value.
 */
namespace AlraLio.Common.Contracts.Dtos
{
    public class ScheduleActivityStatusFilterDto
    {
        #region Public Properties

        public int Id { get; set; }
        public ScheduleActivityStatusFilterEnum ActivityStatusFilter { get; set; }
        public int ScheduleId { get; set; }

        #endregion Public Properties
    }
}
