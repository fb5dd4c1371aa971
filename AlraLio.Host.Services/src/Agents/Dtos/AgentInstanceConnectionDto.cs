/*
 * Carries the endpoint chosen for an agent; a null or blank endpoint means offline.
 */
namespace AlraLio.Host.Services.Agents.Dtos
{
    public class AgentInstanceConnectionDto
    {
        public string AvailableEndpoint { get; set; }
        public bool IsOnline => !string.IsNullOrWhiteSpace(AvailableEndpoint);
    }
}
