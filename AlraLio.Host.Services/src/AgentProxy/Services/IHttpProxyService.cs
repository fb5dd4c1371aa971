/*
 * Declares a single async call that executes a HostHttpRequestInput and returns an
 * HttpProxyResponseDto.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.AgentProxy.Inputs;
using AlraLio.Dtos.AgentProxy.Outputs;

namespace AlraLio.Host.Services.AgentProxy.Services
{
    public interface IHttpProxyService
    {
        Task<HttpProxyResponseDto> ExecuteAsync(HostHttpRequestInput input);
    }
}
