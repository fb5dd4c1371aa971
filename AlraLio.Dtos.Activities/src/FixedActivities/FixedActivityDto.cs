/*
 * Abstract, memberless base for the fixed activity DTOs that derive from it.
 */
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Dtos.Activities.FixedActivities
{
    public abstract class FixedActivityDto : ActivityDto
    {
    }
}
