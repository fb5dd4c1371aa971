using System.Collections.Generic;
using AlraLio.Engine.Activities;

namespace AlraLio.Engine.Activities.Parameters
{
    /// <summary>
    /// Typed access to parameter values within one context.
    /// </summary>
    public interface IParameterCollection : IEnumerable<ParameterValue>
    {
        IActivityContext Context { get; }

        T Get<T>();
        T Get<T>(string name);

        void Set<T>(string name, T value);

        bool Exists(string name);

        /// <summary>
        /// Tells whether this context set values of its own.
        /// </summary>
        bool HaveLocalParameters();
    }
}
