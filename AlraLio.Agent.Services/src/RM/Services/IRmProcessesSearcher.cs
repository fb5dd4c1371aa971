/*
 * Declares an asynchronous search that returns RM job execution records for an agent search input.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.Rm.RMHost.Processes.Dtos;

namespace AlraLio.Agent.Services.RM.Services
{
    public interface IRmProcessesSearcher
    {
        Task<IEnumerable<RmJobExecutionDto>> SearchAsync(AgentSearchProcessesInput input);
    }
}
