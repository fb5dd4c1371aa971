/*
 * Builds the Host's service composition over a fresh SQLite file and runs the fixed-activity
 * synchronizer in one scope, saving its changes. In a second scope it asks the scoped
 * fixed-activity cache for two fixed-activity types. Each lookup must return an instance of the
 * type it was asked for. The second scope starts with no tracked entities, so the lookups have to
 * find what the first scope saved.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core.UoW;
using AlraLio.Domain.Activities.FixedActivities.Entities;
using AlraLio.Domain.Activities.FixedActivities.Services;
using AlraLio.Providers.Caching.Activities.FixedActivities;
using Xunit;

// Activity resources are synced through process-wide caches (ActivityMetaResolver), as the Host and
// the Agent do once at start: the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AlraLio.Providers.Tests
{
    public class FixedActivityCacheTests
    {
        [Fact]
        public async Task Cache_FindsEachStoredFixedActivity_ByItsKind()
        {
            using var services = HostServices.Start();
            using (var scope = services.CreateScope())
            {
                scope.ServiceProvider.GetRequiredService<IFixedActivitiesSynchronizer>().SyncCurrentDomain();
                scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChanges();
            }

            using (var scope = services.CreateScope())
            {
                var cache = scope.ServiceProvider.GetRequiredService<IScopedFixedActivityCache>();

                Assert.IsType<StartRmExeFixedActivity>(await cache.GetAsync(typeof(StartRmExeFixedActivity)));
                Assert.IsType<StartRmHostFixedActivity>(await cache.GetAsync(typeof(StartRmHostFixedActivity)));
            }
        }
    }
}
