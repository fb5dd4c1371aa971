namespace AlraLio.Abstractions.Patterns
{
    /// <summary>
    /// Base builder over the instance in <see cref="_instance"/>: derived builders fill it and
    /// <see cref="Build"/> returns it (unless overridden).
    /// </summary>
    public abstract class Builder<T> : IBuilder<T>
    {
        protected T _instance;

        public virtual T Build() => _instance;

        public void WithNewInstance(T instance)
        {
            _instance = instance;
        }
    }
}
