/*
 * Searches asynchronously for recently executed processes and returns one job-execution record per
 * match.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Engine.Rm.RMHost.Processes.Dtos;
using AlraLio.Engine.Rm.RMHost.Processes.Inputs;

namespace AlraLio.Engine.Rm.RMHost.Processes.Services
{
    public interface IRMRecentExecutedProcessesSearcher
    {
        Task<IEnumerable<RmJobExecutionDto>> SearchAsync(RMLastExecutedProcessesSearchInput input);
    }
}
