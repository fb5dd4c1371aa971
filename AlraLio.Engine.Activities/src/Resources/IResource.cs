using System;

namespace AlraLio.Engine.Activities.Resources
{
    /// <summary>
    /// A runtime value bound to the context that added it.
    /// </summary>
    public interface IResource
    {
        Guid Id { get; }
        IActivityContext Context { get; }
        object ValueObject { get; }
        string Alias { get; }
    }
}
