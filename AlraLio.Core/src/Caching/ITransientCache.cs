namespace AlraLio.Core.Caching
{
    /// <summary>
    /// Marker for an <see cref="ICache{T}"/> registered with a new instance per resolve.
    /// </summary>
    public interface ITransientCache<T> : ICache<T>
    {
    }
}
