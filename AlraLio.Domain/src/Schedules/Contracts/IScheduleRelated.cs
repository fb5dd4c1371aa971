/*
 * Contract for entities tied to one schedule by ID and navigation property.
 */
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Contracts
{
    public interface IScheduleRelated
    {
        long ScheduleId { get; set; }
        Schedule Schedule { get; set; }
    }
}
