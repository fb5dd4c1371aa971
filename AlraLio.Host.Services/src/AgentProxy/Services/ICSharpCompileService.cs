/*
 * Declares a single async call that takes a HostCSharpCompileInput and returns a
 * CSharpCompileResponseDto.
 */
using Newtonsoft.Json;
using System.Threading.Tasks;
using AlraLio.Dtos.AgentProxy.Inputs;
using AlraLio.Dtos.AgentProxy.Outputs;

namespace AlraLio.Host.Services.AgentProxy.Services
{
    public interface ICSharpCompileService
    {
        Task<CSharpCompileResponseDto> TryCompileAsync(HostCSharpCompileInput input);
    }
}
