/*
 * Optional link to a schedule request through a nullable id and navigation.
 */
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Contracts
{
    public interface IMayHaveScheduleRequestRelated
    {
        long? ScheduleRequestId { get; set; }
        ScheduleRequest ScheduleRequest { get; set; }
    }
}
