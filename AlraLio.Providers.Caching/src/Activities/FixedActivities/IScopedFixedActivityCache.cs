/*
 * Declares a lookup that returns the fixed activity stored for a given concrete type.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.FixedActivities.Entities;

namespace AlraLio.Providers.Caching.Activities.FixedActivities
{
    public interface IScopedFixedActivityCache
    {
        Task<FixedActivity> GetAsync(Type fixedActivityType);
    }
}
