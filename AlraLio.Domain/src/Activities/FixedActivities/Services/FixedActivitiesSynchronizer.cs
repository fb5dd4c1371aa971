/*
 * Runs each registered per-activity synchronizer once, in registration order, skipping extra
 * registrations of the same concrete type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Domain.Activities.FixedActivities.Services
{
    public class FixedActivitiesSynchronizer : IFixedActivitiesSynchronizer
    {
        private readonly IEnumerable<IFixedActivitySynchoronizer> _synchronizers;

        public FixedActivitiesSynchronizer(IEnumerable<IFixedActivitySynchoronizer> synchronizers)
        {
            _synchronizers = synchronizers ?? throw new ArgumentNullException(nameof(synchronizers));
        }

        public void SyncCurrentDomain()
        {
            foreach (var sync in GetDistinctSychronizers())
            {
                sync.Sync();
            }
        }

        /// <summary>
        /// GroupBy yields groups in order of first appearance and First() takes the earliest
        /// instance of each type. For example, two StartRmExe registrations and one StartRmHost
        /// registration give two Sync calls.
        /// </summary>
        private IEnumerable<IFixedActivitySynchoronizer> GetDistinctSychronizers() =>
            _synchronizers.GroupBy(x => x.GetType()).Select(x => x.First());
    }
}
