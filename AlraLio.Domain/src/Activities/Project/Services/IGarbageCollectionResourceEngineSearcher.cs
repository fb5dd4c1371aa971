/*
 * Finds a resource's garbage-collector engine, returned as object, or reports whether one exists.
 */
namespace AlraLio.Domain.Activities.Project.Services
{
    public interface IGarbageCollectionResourceEngineSearcher
    {
        object GetGarbageCollectorEngineForResource(object resource);
        bool DoesResourceHaveGarbageCollectorEngine(object resource);
    }
}
