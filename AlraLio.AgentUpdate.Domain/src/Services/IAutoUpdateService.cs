/*
 * Local update operations: reading the current version, checking eligibility, claiming an update.
 */
namespace AlraLio.AgentUpdate.Domain.Services
{
    public interface IAutoUpdateService
    {
        string GetAgentCurrentVersion();
        bool CanUpdate();
        void AcquireUpdate();
    }
}
