/*
 * Links a schedule to an activity with a SortKey. The Range attribute limits SortKey to 1 through
 * int.MaxValue, so zero or negative keys fail data-annotation validation, while the constructor
 * stores any value.
 */
using System.ComponentModel.DataAnnotations;
using AlraLio.Domain.Activities.Contracts;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Schedules.Entities
{
    public class ScheduleActivity : ScheduleRelationship, IActivityRelated<Activity>
    {
        [Range(1, int.MaxValue)]
        public int SortKey { get; set; }

        public long ActivityId { get; set; }

        public virtual Activity Activity { get; set; }

        public ScheduleActivity(long id, long scheduleId, long activityId, int sortKey) : base(id, scheduleId)
        {
            ActivityId = activityId;
            SortKey = sortKey;
        }
    }
}
