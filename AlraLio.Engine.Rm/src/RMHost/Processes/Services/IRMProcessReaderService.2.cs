/*
 * Fetches a process's parameters as an XML string asynchronously.
 */
using System.Threading.Tasks;
using AlraLio.Engine.Rm.RMHost.Processes.Inputs;

namespace AlraLio.Engine.Rm.RMHost.Processes.Services
{
    public interface IRMProcessReaderService
    {
        Task<string> GetProcessParamsProcXmlAsync(GetProcessParamsProcXmlInput input);
    }
}
