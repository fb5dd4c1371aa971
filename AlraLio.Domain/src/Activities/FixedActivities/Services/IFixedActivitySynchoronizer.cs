/*
 * Synchronizes fixed activities with a parameterless Sync call.
 */
namespace AlraLio.Domain.Activities.FixedActivities.Services
{
    public interface IFixedActivitySynchoronizer
    {
        void Sync();
    }
}
