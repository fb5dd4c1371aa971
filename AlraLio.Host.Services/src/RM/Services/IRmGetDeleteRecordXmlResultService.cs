/*
 * Declares a single synchronous call that maps a delete record input to its XML result DTO.
 */
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Dtos.RM.Outputs;

namespace AlraLio.Host.Services.RM.Services
{
    public interface IRmGetDeleteRecordXmlResultService
    {
        RmDeleteRecordXmlResultDto GetDeleteRecordXmlResult(HostGetDeleteRecordXmlResultInput input);
    }
}
