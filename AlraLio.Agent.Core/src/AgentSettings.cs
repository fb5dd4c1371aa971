/*
 * Holds the host endpoint setting as a single settable string.
 */
namespace AlraLio.Agent.Core
{
    public class AgentSettings
    {
        public string HostEndpoint { get; set; }
    }
}
