using AlraLio.Engine.Activities.Meta;

namespace AlraLio.Engine.Activities
{
    /// <summary>
    /// Id and Version are marked as activity properties for metadata.
    /// </summary>
    public interface IActivity
    {
        [ActivityProperty]
        long Id { get; }

        [ActivityProperty]
        string Version { get; }
    }
}
