/*
 * An enumerator of garbage-collector context resources with a Prepare step that receives the graph
 * project context.
 */
using AlraLio.Domain.Activities.Project.ValueObjects;
using System.Collections.Generic;

namespace AlraLio.Domain.Activities.Project.Iterators
{
    public interface IGraphProjectResourcesGarbageCollectorIterator : IEnumerator<GraphProjectGarbageCollectorContextResource>
    {
        void Prepare(Engine.GraphProjectActivityContext context);
    }
}
