/*
 * Maps a sequence of available-service records to a transformed sequence of the same type.
 */
using System.Collections.Generic;
using AlraLio.Engine.Rm.RMHost.DataServers.Dtos;

namespace AlraLio.Engine.Rm.RMHost.Services
{
    public interface IRmAvailableServicesMapper
    {
        IEnumerable<RmAvailableServiceDto> MapServices(IEnumerable<RmAvailableServiceDto> services);
    }
}
