/*
 * Disposes graph project resources for the given project context.
 */
using AlraLio.Domain.Activities.Project.Engine;

namespace AlraLio.Domain.Activities.Project.Services
{
    public interface IGraphProjectGarbageCollectorService
    {
        void Dispose(Engine.GraphProjectActivityContext context);
    }
}
