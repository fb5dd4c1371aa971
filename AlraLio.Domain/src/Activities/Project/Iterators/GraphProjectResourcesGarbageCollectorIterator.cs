/*
 * Chooses which resources of a finished graph project run should be disposed and exposes them as
 * an iterator. Prepare must be called with the run's context first; until then the collection is
 * empty. Prepare walks the context's resources in reverse order and ties each one to the graph
 * node whose activity context encloses it. It then looks up the project's garbage-collector entry
 * for that node and keeps the resource if the entry allows disposal. With no entry, the resource
 * is kept only if the project finalizes resources on finish and the value is disposable or has a
 * disposal engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Abstractions.Patterns;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Project.Engine;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Project.Services;
using AlraLio.Domain.Activities.Project.ValueObjects;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.Resources;

namespace AlraLio.Domain.Activities.Project.Iterators
{
    public class GraphProjectResourcesGarbageCollectorIterator : Iterator<GraphProjectGarbageCollectorContextResource>, IGraphProjectResourcesGarbageCollectorIterator
    {
        private readonly IGarbageCollectionResourceEngineSearcher _disposeEngineSearcher;

        /// <summary>
        /// Each Prepare replaces this list as a whole, and GetCollection hands back whatever the
        /// last Prepare computed.
        /// </summary>
        private IEnumerable<GraphProjectGarbageCollectorContextResource> _resources;

        public GraphProjectResourcesGarbageCollectorIterator(IGarbageCollectionResourceEngineSearcher disposeEngineSearcher)
        {
            _resources = Enumerable.Empty<GraphProjectGarbageCollectorContextResource>();
            _disposeEngineSearcher = disposeEngineSearcher ?? throw new ArgumentNullException(nameof(disposeEngineSearcher));
        }

        public override IEnumerable<GraphProjectGarbageCollectorContextResource> GetCollection()
        {
            return _resources;
        }

        public void Prepare(GraphProjectActivityContext context)
        {
            // Results are built eagerly into a list, so later changes to the context show up only
            // after Prepare runs again.
            _resources = GetResourcesToDispose(context);
        }

        #region Private

        private IEnumerable<GraphProjectGarbageCollectorContextResource> GetResourcesToDispose(GraphProjectActivityContext context)
        {
            var result = new List<GraphProjectGarbageCollectorContextResource>();

            // Resources are visited in the reverse of the order Resources.All lists them, and the
            // result list keeps that order.
            foreach (var resource in GetReversedResources(context))
            {
                var nodeContext = FindRootGraphNodeContextFromResource(context.Nodes, resource.Context);

                var garbageCollectorResource = GetGarbageCollectorResourceFromRootNodeContext(context, nodeContext);

                if (CanDisposeResource(resource, context, garbageCollectorResource))
                {
                    // Each kept resource is paired with its garbage-collector entry, which is null
                    // when the node has none.
                    result.Add(new GraphProjectGarbageCollectorContextResource(resource, garbageCollectorResource));
                }
            }

            return result;
        }

        private bool CanDisposeResource(IResource resource, GraphProjectActivityContext context, GraphProjectGarbageCollectorResource garbageCollectorResource)
        {
            // With an entry, only its CanDispose counts, so CanDispose false keeps even an
            // IDisposable value. Without one, FinalizeResourcesOnFinish must be true, and the
            // value must either implement IDisposable or have a disposal engine.
            return (IsResourceReferencedByGarbageCollectorAndItIsTaggedToDispose(garbageCollectorResource) ||
                    IsResourceNotReferencedByGarbageCollectorAndCanFinishAllDisposableResourcesAndItIsDisposable(resource, context, garbageCollectorResource) ||
                    IsResourceNotReferencedByGarbageCollectorAndCanFinishAllDisposableResourcesAndItHasEngineForDisposing(resource, context, garbageCollectorResource));
        }

        private static IEnumerable<IResource> GetReversedResources(GraphProjectActivityContext context)
        {
            return context.ActivityContext.Resources.All.Reverse();
        }

        private GraphProjectNodeContext FindRootGraphNodeContextFromResource(IEnumerable<GraphProjectNodeContext> graphNodeContexts, IActivityContext resourceContext)
        {
            // The search climbs resourceContext.Parent until a node context has the same
            // ActivityContext.Id. A resource created inside a nested activity is therefore
            // credited to the graph node whose context encloses it.
            var result = graphNodeContexts.FirstOrDefault(c => c.ActivityContext.Id == resourceContext.Id);

            return result ?? FindRootGraphNodeContextFromResource(graphNodeContexts, resourceContext.Parent);
        }

        private static GraphProjectGarbageCollectorResource GetGarbageCollectorResourceFromRootNodeContext(GraphProjectActivityContext context, GraphProjectNodeContext rootNodeContext)
        {
            // Entries are matched by the Uid of the node that provides their project resource, and
            // the first match is used.
            return context.ActivityContext.Activity.GarbageCollectorResources.FirstOrDefault(g => g.ProjectResource.ProviderNode.Uid == rootNodeContext.Node.Uid);
        }

        private bool IsResourceNotReferencedByGarbageCollectorAndCanFinishAllDisposableResourcesAndItHasEngineForDisposing(IResource resource, GraphProjectActivityContext context, GraphProjectGarbageCollectorResource garbageCollectorResource)
        {
            return !IsResourceReferencedByGarbageCollector(garbageCollectorResource) && CanFinishAllDisposableResourcesAndItHasEngineForDisposing(context, resource);
        }

        private bool IsResourceNotReferencedByGarbageCollectorAndCanFinishAllDisposableResourcesAndItIsDisposable(IResource resource, GraphProjectActivityContext context, GraphProjectGarbageCollectorResource garbageCollectorResource)
        {
            return !IsResourceReferencedByGarbageCollector(garbageCollectorResource) && CanFinishAllDisposableResourcesAndItIsDisposable(context, resource);
        }

        private bool IsResourceReferencedByGarbageCollectorAndItIsTaggedToDispose(GraphProjectGarbageCollectorResource garbageCollectorResource)
        {
            return IsResourceReferencedByGarbageCollector(garbageCollectorResource) && IsResourceTaggedToDispose(garbageCollectorResource);
        }

        private bool IsResourceReferencedByGarbageCollector(GraphProjectGarbageCollectorResource garbageCollectorResource)
        {
            return garbageCollectorResource != null;
        }

        private static bool IsResourceTaggedToDispose(GraphProjectGarbageCollectorResource garbageCollectorResource)
        {
            return garbageCollectorResource.CanDispose;
        }

        private static bool CanFinishAllDisposableResourcesAndItIsDisposable(GraphProjectActivityContext context, IResource resource)
        {
            // The test uses the value's runtime type, so an object counts as disposable even when
            // the value's declared type is not.
            return context.ActivityContext.Activity.FinalizeResourcesOnFinish && typeof(IDisposable).IsAssignableFrom(resource.ValueObject.GetType());
        }

        private bool CanFinishAllDisposableResourcesAndItHasEngineForDisposing(GraphProjectActivityContext context, IResource resource)
        {
            // This path covers values that do not implement IDisposable but for which the searcher
            // reports a disposal engine.
            return context.ActivityContext.Activity.FinalizeResourcesOnFinish && _disposeEngineSearcher.DoesResourceHaveGarbageCollectorEngine(resource.ValueObject);
        }

        #endregion
    }
}
