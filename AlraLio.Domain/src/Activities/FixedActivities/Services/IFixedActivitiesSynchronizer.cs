/*
 * Synchronizes fixed activities for the current domain.
 */
namespace AlraLio.Domain.Activities.FixedActivities.Services
{
    public interface IFixedActivitiesSynchronizer
    {
        void SyncCurrentDomain();
    }
}
