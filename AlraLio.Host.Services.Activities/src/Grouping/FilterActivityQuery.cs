/*
 * Registers read access to filter activities under the name "filter", leaving all resolving to the
 * inherited ActivityQuery and shaping results with FilterActivityType.
 */
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Grouping.Types;

namespace AlraLio.Host.Services.Activities.Grouping
{
    [ActivityQuery( "filter", "Atividades de filtro" )]
    internal class FilterActivityQuery : ActivityQuery<FilterActivity, FilterActivityType>
    {
        public FilterActivityQuery( IActivityQueryServices<FilterActivity> services ) : base( services )
        {
        }
    }
}
