/*
 * Loader that asks the repository to load an activity's header when it is null. Its one-parameter
 * LoadProperties means it receives only the activity, and it must be resolvable by its own type.
 */
using System;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Repositories;

namespace AlraLio.Domain.Activities.Serialization
{
    public class DefaultActivitySerializationLoader
    {
        public DefaultActivitySerializationLoader(IRepository<Activity> activities)
        {
            _activities = activities ?? throw new ArgumentNullException(nameof(activities));
        }

        public void LoadProperties(Activity activity)
        {
            if (activity.ActivityHeader == null)
            {
                _activities.LoadHeader(activity);
            }
        }

        private readonly IRepository<Activity> _activities;
    }
}
