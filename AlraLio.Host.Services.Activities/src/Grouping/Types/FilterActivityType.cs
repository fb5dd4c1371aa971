/*
 * Adds the filter parameters to the base activity output. FilterActivityParametersType then
 * renders them.
 */
using GraphQL.Types;

using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;

namespace AlraLio.Host.Services.Activities.Grouping.Types
{
    internal class FilterActivityType : ActivityType<FilterActivity>
    {
        public FilterActivityType(IActivityTypeServices<FilterActivity> services, IActivityLoader activityLoader)
            : base(services, activityLoader)
        {
            // The placeholder name "default" is replaced by Parameters. The value object is passed
            // through unchanged, and a null value gives a null field.
            Field<FilterActivityParametersType, AlraLio.Domain.Activities.Grouping.ValueObjects.FilterParameters>("default")
                .Name("Parameters")
                .Resolve(x => x.Source.Parameters);
        }
    }
}
