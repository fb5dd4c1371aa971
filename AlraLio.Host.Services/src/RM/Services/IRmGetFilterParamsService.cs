/*
 * Declares a single async call that returns filter parameters as an RmSchemaOutput.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Host.Services.RM.Services
{
    public interface IRmGetFilterParamsService
    {
        Task<RmSchemaOutput> GetFilterParams(HostGetFilterParamsInput input);
    }
}
