using System;
using System.Threading;

namespace AlraLio.Abstractions.Patterns
{
    /// <summary>
    /// One shared, lazily created instance of <typeparamref name="T"/>, made through its
    /// parameterless constructor (public or not). Used as a base class and as a holder.
    /// </summary>
    public class Singleton<T> where T : class
    {
        private static readonly Lazy<T> _instance =
            new Lazy<T>(() => (T)Activator.CreateInstance(typeof(T), nonPublic: true), LazyThreadSafetyMode.ExecutionAndPublication);

        public static T Instance => _instance.Value;
    }
}
