/*
 * Declares a single async call that maps a process request input to its XML result DTO.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Host.Services.RM.Services
{
    public interface IRmProcessRequestService
    {
        Task<RmProcessRequestXmlResultDto> GetProcessRequestAsync(HostProcessRequestInput input);
    }
}
