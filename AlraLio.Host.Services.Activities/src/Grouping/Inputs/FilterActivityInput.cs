/*
 * Extends the shared activity input with an optional Parameters object. That object carries the
 * filter lists bound into FilterActivityDto.
 */
using GraphQL.Types;

using AlraLio.Dtos.Activities.Grouping;
using AlraLio.Host.Services.Activities.Generics.Inputs;

namespace AlraLio.Host.Services.Activities.Grouping.Inputs
{
    internal class FilterActivityInput : ActivityInput<FilterActivityDto>
    {
        public FilterActivityInput()
        {
            Field<FilterActivityParametersInput>("Parameters");
        }
    }
}
