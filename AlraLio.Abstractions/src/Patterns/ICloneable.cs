namespace AlraLio.Abstractions.Patterns
{
    /// <summary>
    /// Typed copy: Clone returns a new <typeparamref name="T"/> holding the same values.
    /// </summary>
    public interface ICloneable<T>
    {
        T Clone();
    }
}
