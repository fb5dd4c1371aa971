/*
 * Forwards each modified playback log to the in-memory quality dashboard cache, which creates or
 * updates the project execution graph for that log.
 */
using System;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Events;
using AlraLio.Domain.Dashboards.Services;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Events
{
    public class OnPlaybackModifiedAddOrUpdateQualityDashboard : IEventHandler<EntityModified<PlaybackLog>>
    {
        private readonly IQualityDashboardMemoryCache _qualityDashboardMemoryCache;
        public OnPlaybackModifiedAddOrUpdateQualityDashboard(IQualityDashboardMemoryCache qualityDashboardMemoryCache)
        {
            _qualityDashboardMemoryCache = qualityDashboardMemoryCache ?? throw new ArgumentNullException(nameof(qualityDashboardMemoryCache));
        }

        public void Execute(EntityModified<PlaybackLog> args)
        {
            // This runs on every modification, whatever changed, so the cache sees each saved
            // version of the log.
            _qualityDashboardMemoryCache.CreateOrUpdateGraphProjectExecution(args.Entity);
        }
    }
}
