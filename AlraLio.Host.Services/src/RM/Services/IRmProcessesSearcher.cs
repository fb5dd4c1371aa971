/*
 * Declares a single async search that returns RmJobExecutionDto entries for a process search
 * input.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.Rm.RMHost.Processes.Dtos;

namespace AlraLio.Host.Services.RM.Services
{
    public interface IRmProcessesSearcher
    {
        Task<IEnumerable<RmJobExecutionDto>> SearchAsync(HostSearchProcessesInput input);
    }
}
