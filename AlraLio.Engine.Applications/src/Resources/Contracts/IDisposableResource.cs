namespace AlraLio.Engine.Resources.Contracts
{
    /// <summary>
    /// Marks a resource left behind by an activity that must be cleaned up after the run. T names
    /// the resource type whose garbage collector engine (IResourceGarbageCollectorEngine of T) does
    /// the cleanup, so the marker itself has no members and does not imply IDisposable.
    /// </summary>
    public interface IDisposableResource<T>
    {
    }
}
