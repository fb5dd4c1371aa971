/*
 * Fetches the RM services available for the given agent input asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.Rm.RMHost.DataServers.Dtos;

namespace AlraLio.Engine.Rm.RMHost.Services
{
    public interface IRmAvailableServicesReader
    {
        Task<IEnumerable<RmAvailableServiceDto>> GetAvailableServicesAsync(AgentGetRmAvailableServicesInput input);
    }
}
