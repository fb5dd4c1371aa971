/*
 * Exposes a schedule activity's activity id, its sort key, and the full activity, which the
 * injected activity loader fetches.
 */
using GraphQL.Types;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Schedules.Types
{
    class ScheduleActivityType: ObjectGraphType<ScheduleActivity>
    {
        public ScheduleActivityType(IEntityLoader<Activity> activities )
        {

            Field<IdGraphType>(nameof(ScheduleActivity.ActivityId))
                .Resolve(x => x.Source.ActivityId);



            Field<ActivityType,Activity>("activity")
                .ResolveAsync(ctx =>
                {
                    // Runs only when a query selects the activity field, and uses the stored
                    // ActivityId as the key.
                    return activities.LoadByIdAsync(ctx.Source.ActivityId);

                });

           
            // The GraphQL type of this field is inferred from the SortKey property.
            Field(x => x.SortKey);

        }
    }
}
