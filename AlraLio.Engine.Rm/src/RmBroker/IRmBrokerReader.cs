/*
 * Lists the broker's services from the RM host API using a host URL, a service descriptor and
 * credentials.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Engine.Rm.RmBroker
{
    public interface IRmBrokerReader
    {
        Task<IEnumerable<RmBrokerServerDto>> GetServersFromApiAsync(
            string rmHostUrl,
            string serviceDescriptor,
            string username,
            string password);
    }
}
