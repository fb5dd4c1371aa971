/*
 * Changes an activity DTO of type T in place, since Refine returns nothing.
 */
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Domain.Export.Project.Refiners
{
    public interface IActivityDtoRefiner<T> where T : ActivityDto
    {
        void Refine(T activity);
    }
}
