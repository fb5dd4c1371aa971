/*
 * Declares a single async call that maps a broker data input to RmBrokerData.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Host.Services.RM.Services
{
    public interface IRmBrokerDataHandler
    {
        Task<RmBrokerData> GetBrokerDataAsync(HostGetBrokerDataInput input);
    }
}
