using System;
using System.Collections.Generic;
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Represents a test execution schedule
    /// </summary>
    public class Schedule
    {
        /// <summary>
        /// Always starts with an empty ScheduleLogs set so logs can be added at once.
        /// </summary>
        public Schedule()
        {
            // Checked before properties are set, so this is always null here.
            if (ScheduleLogs == null)
                ScheduleLogs = new HashSet<ScheduleLog>();
        }

        /// <summary>
        /// Recurrence fields apply only to the matching SchedulePeriod; the others are ignored.
        /// </summary>
        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Description/comment related to the schedule
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Schedule recurrence period selected
        /// </summary>
        public SchedulePeriodEnum SchedulePeriod { get; set; }

        /// <summary>
        /// Schedule number of recurrence days. This property is valid only when SchedulePeriodEnum is 'EveryXDays'
        /// </summary>
        public int RepeatDaily { get; set; }

        /// <summary>
        /// Schedule number of recurrence week. This property is valid only when SchedulePeriodEnum is 'EveryXWeeks'
        /// </summary>
        public int RepeatWeekly { get; set; }

        /// <summary>
        /// Date when the schedule will start
        /// </summary>
        public DateTime ScheduleDate { get; set; }

        /// <summary>
        /// Time when the schedule will start
        /// </summary>
        public DateTime ScheduleTime { get; set; }

        /// <summary>
        /// When the user update Schedule information, we need to mark it as modified to
        /// update this properties in our Query classes
        /// </summary>
        public bool HasModified { get; set; }

        /// <summary>
        /// Set whether the schedule should be executed in parallel 
        /// using other servers
        /// </summary>
        public bool IsParallel { get; set; }

        /// <summary>
        /// Days of week selected in the schedules. This property is valid only when SchedulePeriodEnum is 'EveryWeekDay'
        /// </summary>
        public virtual ICollection<DaysOfWeek> DaysOfWeek { get; set; }

        /// <summary>
        /// Activities associated to the schedule
        /// </summary>
        public virtual ICollection<ScheduleActivity> Activities { get; set; }

        /// <summary>
        /// Log of the schedule's execution
        /// </summary>
        public virtual ICollection<ScheduleLog> ScheduleLogs { get; set; }

        /// <summary>
        /// Reference to the user account
        /// </summary>
        public int AccountId { get; set; }
        /// <summary>
        /// Owner account; required, unlike the optional UpdatedBy.
        /// </summary>
        public virtual Account Account { get; set; }

        /// <summary>
        /// Product reference
        /// </summary>
        public int ProductId { get; set; }
        /// <summary>
        /// Required product reference.
        /// </summary>
        public virtual Product Product { get; set; }

        /// <summary>
        /// Product version reference
        /// </summary>
        public int ProductVersionId { get; set; }
        /// <summary>
        /// Required product version reference.
        /// </summary>
        public virtual ProductVersion ProductVersion { get; set; }

        /// <summary>
        /// Servers where the schedule should be executed
        /// </summary>
        public virtual ICollection<Server> Servers { get; set; }

        /// <summary>
        /// Set if an email should be sent when the schedule execution 
        /// has an issue or is done
        /// </summary>
        public SendEmailWhenErrorOrFinishEnum IsEmailWarning { get; set; }

        /// <summary>
        /// Set if the schedule should repeat all day until the end of the day
        /// </summary>
        public bool IsRepeat { get; set; }

        /// <summary>
        /// Set the time the schedule should repeat all day until the end of the day
        /// </summary>
        public int RepeatInterval { get; set; }

        /// <summary>
        /// Sets a list of additional email separated by ';' where notifications 
        /// should be sent
        /// </summary>
        public string AdditionalEmails { get; set; }

        /// <summary>
        /// Date and time when the schedule was created
        /// </summary>
        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Date and time when the schedule was updated
        /// </summary>
        public DateTime? UpdatedOn { get; set; }

        /// <summary>
        /// Id from the account that updated the schedule
        /// </summary>
        public int? UpdatedById { get; set; }

        /// <summary>
        /// Account who updated the schedule
        /// </summary>
        public virtual Account UpdatedBy { get; set; }

        /// <summary>
        /// Set if the schedule was created with tags. This property is valid only when SchedulePeriodEnum is 'Tags'
        /// </summary>
        public virtual ICollection<ScheduleTag> Tags { get; set; }

        /// <summary>
        /// If True, the schedule was created by ActivityId. This property is valid only when SchedulePeriodEnum is 'Tags'
        /// </summary>
        public bool IsByActivity { get; set; }

        /// <summary>
        /// Collection of Activity Status
        /// </summary>
        public ICollection<ScheduleActivityStatusFilter> ActivityStatusFilters { get; set; }
    }
}
