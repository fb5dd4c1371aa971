/*
 * Synchronizes activity resources for the current domain.
 */
namespace AlraLio.Domain.Activities.Services
{
    public interface IActivityResourceSynchronizer
    {
        void SyncCurrentDomain();
    }
}
