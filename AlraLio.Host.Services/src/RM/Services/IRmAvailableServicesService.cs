/*
 * Declares a single async call that returns a list of RmAvailableServiceDto for a
 * HostGetRmAvailableServicesInput.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.Rm.RMHost.DataServers.Dtos;

namespace AlraLio.Host.Services.RM.Services
{
    public interface IRmAvailableServicesService
    {
        Task<IEnumerable<RmAvailableServiceDto>> GetAvailableServicesAsync(HostGetRmAvailableServicesInput input);
    }
}
