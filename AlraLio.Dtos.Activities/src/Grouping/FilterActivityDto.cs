/*
 * Holds a Parameters object created on construction, so it starts non-null.
 */
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Dtos.Activities.Grouping
{
    public class FilterActivityDto : ActivityDto
    {
        public FilterActivityParametersDto Parameters { get; set; } = new FilterActivityParametersDto();
    }
}
