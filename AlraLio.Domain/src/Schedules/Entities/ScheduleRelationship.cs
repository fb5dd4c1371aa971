/*
 * Base for entities owned by one schedule. The id constructor sets only ScheduleId, leaving the
 * Schedule navigation null until something assigns it.
 */
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Schedules.Contracts;

namespace AlraLio.Domain.Schedules.Entities
{
    public abstract class ScheduleRelationship : Entity, IScheduleRelated
    {
        public long ScheduleId { get; set; }
        public virtual Schedule Schedule { get; set; }

        protected ScheduleRelationship() : base()
        {
        }

        protected ScheduleRelationship(long id, long scheduleId) : base(id)
        {
            ScheduleId = scheduleId;
        }
    }
}
