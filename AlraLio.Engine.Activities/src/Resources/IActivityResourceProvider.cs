namespace AlraLio.Engine.Activities.Resources
{
    public interface IActivityResourceProvider : IActivityResource
    {
        /// <summary>
        /// Alias under which the provided resource is published.
        /// </summary>
        string Alias { get; }
    }
}
