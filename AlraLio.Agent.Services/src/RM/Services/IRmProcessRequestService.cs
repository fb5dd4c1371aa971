/*
 * Declares an asynchronous lookup that produces an RM process request XML result from an agent
 * input.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Agent.Services.RM.Services
{
    public interface IRmProcessRequestService
    {
        Task<RmProcessRequestXmlResultDto> GetProcessRequestAsync(AgentProcessRequestInput input);
    }
}
