/*
 * When an activity header is modified and not soft-deleted, the dashboard memory cache is
 * refreshed for each of its versions.
 */
using System;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Dashboards.Services;

namespace AlraLio.Domain.Activities.Events
{
    public class OnActivityHeaderUpdatedUpdateDashboardCache : IEventHandler<Core.Domain.Events.EntityModified<ActivityHeader>>
    {
        private readonly IQualityDashboardMemoryCache _qualityDashboardMemoryCache;
        private readonly IRepository<ActivityHeader> _headers;

        public OnActivityHeaderUpdatedUpdateDashboardCache(
            IQualityDashboardMemoryCache qualityDashboardMemoryCache, 
            IRepository<ActivityHeader> headers)
        {
            _qualityDashboardMemoryCache = qualityDashboardMemoryCache ?? throw new ArgumentNullException(nameof(qualityDashboardMemoryCache));
            _headers = headers ?? throw new ArgumentNullException(nameof(headers));
        }

        public void Execute(Core.Domain.Events.EntityModified<ActivityHeader> args)
        {
            // A header with DeletedAt set counts as deleted, so no cache refresh is done for it.
            if (!args.Entity.DeletedAt.HasValue)
            {
                // Versions is filled only after the navigations are loaded.
                _headers.LoadAllNavigations(args.Entity);

                foreach(var activity in  args.Entity.Versions)
                {
                    // Each version is refreshed by its own activity id, so a header with N
                    // versions causes N cache updates.
                    _qualityDashboardMemoryCache.UpdateGraphProjectInfoInMemoryCache(activity.Id);
                }
            }
        }
    }
}
