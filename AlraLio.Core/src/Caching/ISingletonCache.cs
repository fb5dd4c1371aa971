namespace AlraLio.Core.Caching
{
    /// <summary>
    /// Marker for an <see cref="ICache{T}"/> registered with one instance per container.
    /// </summary>
    public interface ISingletonCache<T> : ICache<T>
    {
    }
}
