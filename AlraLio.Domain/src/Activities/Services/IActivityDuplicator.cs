using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Services
{
    /// <summary>
    /// Serves as a service for duplicating the activity.
    /// </summary>
    public interface IActivityDuplicator
    {
        /// <summary>
        /// Makes an independent copy of the source activity.
        /// </summary>
        IBuilder Duplicate(Activity source);
    }
}
