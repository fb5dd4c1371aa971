/*
 * Required link to one schedule request through a non-nullable id.
 */
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Contracts
{
    public interface IScheduleRequestRelated
    {
        long ScheduleRequestId { get; set; }
        ScheduleRequest ScheduleRequest { get; set; }
    }
}
