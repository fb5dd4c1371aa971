/*
 * Decides from the activity context whether a graph project keeps going.
 */
using AlraLio.Engine.Activities;

namespace AlraLio.Domain.Activities.Project.Contracts
{
    public interface IGraphProjectInteruption
    {
        bool Continue(IActivityContext context);
    }
}
