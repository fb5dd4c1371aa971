/*
 * Synchronizes agent instance settings.
 */
namespace AlraLio.Domain.Agents.Services
{
    public interface IAgentInstanceSettingsManager
    {
        void Sync();
    }
}
