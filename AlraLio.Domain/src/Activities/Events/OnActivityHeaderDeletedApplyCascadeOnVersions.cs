/*
 * When an activity header is deleted, every activity (version) that belongs to it is removed.
 */
using System;
using System.Collections.Generic;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Events
{
    public class OnActivityHeaderDeletedApplyCascadeOnVersions : IEventHandler<Core.Domain.Events.EntityDeleted<ActivityHeader>>
    {
        private readonly IRepository<Activity> _activities;

        public OnActivityHeaderDeletedApplyCascadeOnVersions(IRepository<Activity> activities)
        {
            _activities = activities ?? throw new ArgumentNullException(nameof(activities));
        }

        public void Execute(Core.Domain.Events.EntityDeleted<ActivityHeader> args)
        {
            // Matches by ActivityHeaderId, so if no version refers to the deleted header, nothing
            // is removed.
            _activities.Remove(x => x.ActivityHeaderId == args.Entity.Id);
        }
    }
}
