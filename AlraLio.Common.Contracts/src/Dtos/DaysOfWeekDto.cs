/*
 * Links a weekday value to the schedules that run on it.
 */
using System.Collections.Generic;

namespace AlraLio.Common.Contracts.Dtos
{
    public class DaysOfWeekDto
    {
        #region Public Properties

        public int Id { get; set; }
        public AlraLioDaysOfWeek Day { get; set; }
        public virtual ICollection<ScheduleDto> Schedules { get; set; }

        #endregion Public Properties
    }
}
