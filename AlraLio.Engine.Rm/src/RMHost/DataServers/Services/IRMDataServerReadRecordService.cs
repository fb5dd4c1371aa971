/*
 * Reads one data-server record asynchronously and returns its raw text.
 */
using System.Threading.Tasks;
using AlraLio.Engine.Rm.RMHost.DataServers.Inputs;

namespace AlraLio.Engine.Rm.RMHost.DataServers.Services
{
    public interface IRMDataServerReadRecordService
    {
        Task<string> ReadRecordAsync(ReadDataServerRecordInput input);
    }
}
