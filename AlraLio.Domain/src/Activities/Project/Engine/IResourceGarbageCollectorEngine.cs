using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Engine.Activities;

namespace AlraLio.Domain.Activities.Project.Engine
{

    /// <summary>
    /// Releases one resource that a project run left behind.
    /// </summary>
    public interface IResourceGarbageCollectorEngine
    {
        void Dispose(IActivityContext<GraphProjectActivity> context, object resource);
    }

    /// <summary>
    /// The engine for resources of type T; GarbageCollectionResourceEngineSearcher resolves it by
    /// the T of the resource's IDisposableResource of T.
    /// </summary>
    public interface IResourceGarbageCollectorEngine<T> : IResourceGarbageCollectorEngine
    {
    }
}
