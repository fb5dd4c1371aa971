/*
 * Per-server endpoint cache using the TryGet pattern, with set, remove and clear.
 */
namespace AlraLio.Domain.Agents.Services
{
    public interface IAgentEndpointCache
    {
        bool TryGetEndpoint(string serverName, out string endpoint);
        void SetEndpoint(string serverName, string endpoint);
        void RemoveEndpoint(string serverName);
        void Clear();
    }
}
