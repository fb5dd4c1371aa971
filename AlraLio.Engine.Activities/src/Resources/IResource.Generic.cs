namespace AlraLio.Engine.Activities.Resources
{
    /// <summary>
    /// Typed access to the same value as ValueObject.
    /// </summary>
    public interface IResource<T> : IResource
        where T : class
    {
        T Value { get; }
    }
}
