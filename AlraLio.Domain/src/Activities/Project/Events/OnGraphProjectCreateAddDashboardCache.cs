/*
 * Registers each newly created graph project's id in the quality dashboard's in-memory cache. The
 * deletion handler removes it again.
 */
using System;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Dashboards.Services;

namespace AlraLio.Domain.Activities.Project.Events
{
    public class OnGraphProjectCreateAddDashboardCache : IEventHandler<EntityCreated<GraphProjectActivity>>
    {
        private readonly IQualityDashboardMemoryCache _qualityDashboardMemoryCache;

        public OnGraphProjectCreateAddDashboardCache(IQualityDashboardMemoryCache qualityDashboardMemoryCache)
        {
            _qualityDashboardMemoryCache = qualityDashboardMemoryCache ?? throw new ArgumentNullException(nameof(qualityDashboardMemoryCache));
        }

        public void Execute(EntityCreated<GraphProjectActivity> args)
        {
            // Only the id is passed; the project's other data is not read here.
            _qualityDashboardMemoryCache.AddGraphProjectIdToMemoryCache(args.Entity.Id);
        }
    }
}
