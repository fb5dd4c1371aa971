/*
 * Abstract base shared by the fixed activity types, adding nothing to Activity.
 */
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.FixedActivities.Entities
{
    public abstract class FixedActivity : Activity
    {

    }
}
