/*
 * Schedule definition: timing, the activities to run, the servers to run them on, product and
 * version, email settings, tags and status filters. ScheduleTagDto joins a tag to a schedule.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Common.Contracts.Dtos
{
    public class ScheduleDto
    {
        #region Public Properties

        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// SchedulePeriod says how the date, time, daily and weekly repeat values and the
        /// DaysOfWeek collection are read.
        /// </summary>
        public SchedulePeriodEnum SchedulePeriod { get; set; }
        public int RepeatDaily { get; set; }
        public int RepeatWeekly { get; set; }
        public DateTime ScheduleDate { get; set; }
        public DateTime ScheduleTime { get; set; }
        public bool IsParallel { get; set; }
        /// <summary>
        /// Navigation collections may be null when they are not loaded.
        /// </summary>
        public virtual ICollection<DaysOfWeekDto> DaysOfWeek { get; set; }
        public virtual ICollection<ScheduleActivityDto> Activities { get; set; }
        
        //Multitenant
        public int AccountId { get; set; }
        public int ProductId { get; set; }
        public ProductDto Product { get; set; }
        public int ProductVersionId { get; set; }
        public ProductVersionDto ProductVersion { get; set; }
        public virtual ICollection<ServerDto> Servers { get; set; }
        /// <summary>
        /// Despite its name this is an enum, not a bool, and it picks when emails are sent.
        /// </summary>
        public SendEmailWhenErrorOrFinishEnum IsEmailWarning { get; set; }
        public bool IsRepeat { get; set; }
        public int RepeatInterval { get; set; }
        public string AdditionalEmails { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public int? UpdatedById { get; set; }
        public virtual ICollection<ScheduleTagDto> Tags { get; set; }
        public bool IsByActivity { get; set; }
        public virtual ICollection<ScheduleActivityStatusFilterDto> ActivityStatusFilters { get; set; }

        #endregion Public Properties
    }

    public class ScheduleTagDto
    {
        #region Public Properties

        public int TagId { get; set; }
        public int ScheduleId { get; set; }

        /// <summary>
        /// Read-only alias of TagId, so a tag joined to a schedule exposes the same Id as the tag.
        /// </summary>
        public int Id => TagId;

        public string Name { get; set; }

        #endregion Public Properties
    }
}
