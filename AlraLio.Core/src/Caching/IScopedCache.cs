namespace AlraLio.Core.Caching
{
    /// <summary>
    /// Marker for an <see cref="ICache{T}"/> registered with one instance per scope.
    /// </summary>
    public interface IScopedCache<T> : ICache<T>
    {
    }
}
