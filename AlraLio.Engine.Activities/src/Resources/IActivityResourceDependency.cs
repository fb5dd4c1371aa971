namespace AlraLio.Engine.Activities.Resources
{
    public interface IActivityResourceDependency : IActivityResource
    {
        /// <summary>
        /// False marks an optional dependency.
        /// </summary>
        bool Required { get; }
    }
}
