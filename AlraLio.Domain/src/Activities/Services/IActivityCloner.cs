using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Services
{
    /// <summary>
    /// Serves as a service for cloning the activity.
    /// </summary>
    public interface IActivityCloner
    {
        /// <summary>
        /// Clone makes a copy under a new version; CloneTo copies into an existing target.
        /// </summary>
        IActivityBuilder Clone(Activity activity, string version);
        IActivityBuilder CloneTo(Activity source, Activity target);
    }
}
