using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.FixedActivities.Entities;

namespace AlraLio.Domain.Activities.FixedActivities.Builders
{
    /// <summary>
    /// The activity has no fields of its own; its settings are activity parameters, so the base
    /// builder covers it.
    /// </summary>
    public class StartRmHostFixedActivityBuilder : ActivityBuilder<StartRmHostFixedActivity>
    {
        public StartRmHostFixedActivityBuilder(IActivityBuilderServices<StartRmHostFixedActivity> builderServices) : base(builderServices)
        {
        }
    }
}
