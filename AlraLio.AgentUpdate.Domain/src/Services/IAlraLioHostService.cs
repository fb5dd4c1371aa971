/*
 * Host-side operations: checking whether an agent version should update, and downloading updater
 * bytes.
 */
using System.Threading.Tasks;

namespace AlraLio.AgentUpdate.Domain.Services
{
    public interface IAlraLioHostService
    {
        Task<bool> ShouldAgentUpdateAsync(string agentVersion);

        Task<byte[]> DownloadAgentAutoUpdateAsync();
    }
}
