/*
 * Extracts the broker's service entries from WADL XML text.
 */
using System.Collections.Generic;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Engine.Rm.RmBroker
{
    public interface IRmWadlParser
    {
        IEnumerable<RmBrokerServerDto> ParseServicesFromWadl(string xmlContent);
    }
}
