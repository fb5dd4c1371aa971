/*
 * Declares a single async load of the ExecutionRequest entries tied to a given ScheduleRequest.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Host.Services.Playback.DataLoader
{
    public interface IScheduleRequestLoader
    {
        Task<IEnumerable<ExecutionRequest>> LoadExecutionRequestsFromScheduleRequestAsync(ScheduleRequest scheduleRequest);
    }
}
