using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Contracts
{
    /// <summary>
    /// Marks an entity that must belong to an activity.
    /// </summary>
    public interface IActivityRelated
    {
        long ActivityId { get; set; }
        Activity Activity { get; set; }
    }

    /// <summary>
    /// Marks an entity that must belong to an activity of type T.
    /// </summary>
    public interface IActivityRelated<T> where T : Activity
    {
        long ActivityId { get; set; }
        T Activity { get; set; }
    }
}
