using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.ValueObjects;

namespace AlraLio.Domain.Activities.Services
{
    /// <summary>
    /// Reads metadata from an activity.
    /// </summary>
    public interface IActivityMetaReader
    {
        /// <summary>
        /// Retrieves the activity meta which can then be used to retrieve individual pieces of data.
        /// </summary>
        /// <param name="activity">The activity.</param>
        /// <returns>The value of type ActivityMeta.</returns>
        ActivityMeta GetMeta(Activity activity);
    }
}
