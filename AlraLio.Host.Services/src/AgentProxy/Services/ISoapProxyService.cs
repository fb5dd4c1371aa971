/*
 * Declares async calls for a single SOAP request and for a batch of them, each with its own input
 * and response types.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.AgentProxy.Inputs;
using AlraLio.Dtos.AgentProxy.Outputs;

namespace AlraLio.Host.Services.AgentProxy.Services
{
    public interface ISoapProxyService
    {
        Task<SoapProxyResponseDto> ExecuteAsync(HostSoapRequestInput input);
        Task<SoapBatchProxyResponseDto> ExecuteBatchAsync(HostSoapBatchRequestInput input);
    }
}
