/*
 * Declares a single async call that returns an RmConversionResult for a data server records input.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Host.Services.RM.Services
{
    public interface IRmDataServerRecordsService
    {
        Task<RmConversionResult> GetDataServerRecords(HostGetDataServerRecordsInput input);
    }
}
