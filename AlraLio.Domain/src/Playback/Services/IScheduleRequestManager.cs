/*
 * Creates schedule requests from a trigger or a schedule on behalf of a user. It also expands a
 * schedule request into execution requests and marks a schedule request done by id.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Services
{
    public interface IScheduleRequestManager
    {
        void CreateScheduleRequestFromTrigger(long triggerId, long userId);
        void CreateScheduleRequestFromSchedule(long scheduleId, long userId);
        void CreateExecutionRequests(ScheduleRequest scheduleRequest);
        void MarkScheduleRequestAsDone(long id);
    }
}
