namespace AlraLio.Engine.Activities.Resources
{
    /// <summary>
    /// Shared naming for resources an activity provides or needs.
    /// </summary>
    public interface IActivityResource
    {
        string Name { get; }
        string DisplayName { get; }
    }
}
