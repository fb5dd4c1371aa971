/*
 * Base for all triggers; EventBusExtensions scans for its subclasses to subscribe create and
 * delete handlers per trigger type.
 */
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Schedules.Contracts;

namespace AlraLio.Domain.Schedules.Entities
{
    public abstract class ScheduleTrigger : Entity, IScheduleRelated
    {
        public const string DEFAULT_TIME_ZONE = "E. South America Standard Time";

        public long ScheduleId { get; set; }

        public Schedule Schedule { get; set; }

        public string BackgroundJobId { get; set; }
    }
}
