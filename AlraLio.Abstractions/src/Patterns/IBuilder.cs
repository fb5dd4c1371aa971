namespace AlraLio.Abstractions.Patterns
{
    /// <summary>
    /// Builds a <typeparamref name="T"/>; <see cref="WithNewInstance"/> starts over from the given instance.
    /// </summary>
    public interface IBuilder<T>
    {
        T Build();

        void WithNewInstance(T instance);
    }
}
