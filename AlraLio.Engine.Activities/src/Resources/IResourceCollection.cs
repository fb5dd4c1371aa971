using System.Collections.Generic;

namespace AlraLio.Engine.Activities.Resources
{
    /// <summary>
    /// Resources visible from one context, split by availability and by what it provides.
    /// </summary>
    public interface IResourceCollection : IEnumerable<IResource>
    {
        IActivityContext Context { get; }
        IEnumerable<IResource> All { get; }
        IEnumerable<IResource> Avaliable { get; }
        IEnumerable<IResource> Providing { get; }

        /// <summary>
        /// Class constraint keeps values as references.
        /// </summary>
        IResource<T> Add<T>(T value) where T : class;
        IResource<T> Add<T>(T value, string alias) where T : class;
    }
}
