/*
 * Removes a deleted graph project from the quality dashboard's in-memory cache. It pairs with the
 * handler that adds projects on creation.
 */
using System;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Dashboards.Services;

namespace AlraLio.Domain.Activities.Project.Events
{
    public class OnGraphProjectDeleteRemoveDashboardCache : IEventHandler<EntityDeleted<GraphProjectActivity>>
    {
        private readonly IQualityDashboardMemoryCache _qualityDashboardMemoryCache;

        public OnGraphProjectDeleteRemoveDashboardCache(IQualityDashboardMemoryCache qualityDashboardMemoryCache)
        {
            _qualityDashboardMemoryCache = qualityDashboardMemoryCache ?? throw new ArgumentNullException(nameof(qualityDashboardMemoryCache));
        }

        public void Execute(EntityDeleted<GraphProjectActivity> args)
        {
            // Only the deleted entity's id is passed to the cache.
            _qualityDashboardMemoryCache.RemoveGraphProjectFromMemoryCache(args.Entity.Id);
        }
    }
}
