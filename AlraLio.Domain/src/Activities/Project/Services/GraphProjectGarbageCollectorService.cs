/*
 * Finalizes the resources gathered for a graph project run. The iterator is prepared with the
 * project context and then yields one GraphProjectGarbageCollectorContextResource per resource.
 * For each one, the engine found by the searcher is used first, then IDisposable.Dispose, and
 * otherwise nothing is done. Exceptions are caught per resource, so one failure does not stop the
 * remaining resources from being processed. A failure is recorded on the activity status as either
 * an alert or a project failure, depending on the ignore rules.
 */
using System;
using AlraLio.Domain.Activities.Project.Engine;
using AlraLio.Domain.Activities.Project.Iterators;
using AlraLio.Domain.Activities.Project.ValueObjects;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.Resources;

namespace AlraLio.Domain.Activities.Project.Services
{
    /// <inheritdoc/>
    public class GraphProjectGarbageCollectorService : IGraphProjectGarbageCollectorService
    {
        private readonly IGraphProjectResourcesGarbageCollectorIterator _iterator;
        private readonly IGarbageCollectionResourceEngineSearcher _disposeEngineSearcher;

        /// <summary>
        /// Inicia uma nova instancia do objeto <see cref="GraphProjectGarbageCollectorService"/>.
        /// </summary>
        /// <param name="iterator"> Iterador de recursos. </param>
        /// <param name="disposeEngineSearcher"> Buscador de engines de descarte. </param>
        public GraphProjectGarbageCollectorService(IGraphProjectResourcesGarbageCollectorIterator iterator, 
            IGarbageCollectionResourceEngineSearcher disposeEngineSearcher)
        {
            _iterator = iterator ?? throw new ArgumentNullException(nameof(iterator));
            _disposeEngineSearcher = disposeEngineSearcher ?? throw new ArgumentNullException(nameof(disposeEngineSearcher));
        }

        /// <inheritdoc/>
        public void Dispose(GraphProjectActivityContext context)
        {
            // Prepare must run before MoveNext. The loop consumes the iterator once.
            _iterator.Prepare(context);
            
            while (_iterator.MoveNext())
            {
                var disposableResourceDefinition = _iterator.Current;

                try
                {
                    // The lookup sits inside the try block, so reflection or resolution errors are
                    // reported through the status the same way as disposal errors.
                    var garbageCollectorEngine = _disposeEngineSearcher.GetGarbageCollectorEngineForResource(disposableResourceDefinition.ContextResource.ValueObject);

                    // A found engine takes precedence even when the value object also implements
                    // IDisposable. The engine is called through the non-generic
                    // IResourceGarbageCollectorEngine with the activity context and the raw value
                    // object.
                    if (HasDisposeEngineForResource(garbageCollectorEngine))
                    {
                        ((IResourceGarbageCollectorEngine)garbageCollectorEngine).Dispose(context.ActivityContext, disposableResourceDefinition.ContextResource.ValueObject);

                    }
                    else if (IsDisposable(disposableResourceDefinition.ContextResource))
                    {
                        ((IDisposable)disposableResourceDefinition.ContextResource.ValueObject).Dispose();
                    }
                }
                catch (Exception ex)
                {
                    var activityContext = (IActivityContext)context.ActivityContext;

                    // Example: a resource with no GarbageCollectorResource, while the activity has
                    // IgnoreResultOnResourcesFinish set, only gets an alert. A resource whose
                    // GarbageCollectorResource has IgnoreResult false marks the project failed,
                    // whatever the activity flag says.
                    if (CanIgnoreResult(disposableResourceDefinition, context))
                    {
                        activityContext.Status.AddAlert(activityContext.Status.CurrentStep, $"Não foi possível finalizar o recurso {disposableResourceDefinition.ContextResource.GetType()}, porém o resultado foi ignorado para o status do projeto. Exception: {ex.Message}.");
                    }
                    else
                    {
                        // SetFailed does not break the loop, so later resources are still
                        // finalized.
                        activityContext.Status.SetFailed($"Não foi possível finalizar o recurso {disposableResourceDefinition.ContextResource.GetType()}, projeto marcado como erro. Exception: {ex.Message}.");
                    }
                }
            }
        }

        private static bool HasDisposeEngineForResource(object engine) => engine is not null;

        /// <summary>
        /// The check uses the runtime type of ValueObject, not the IResource wrapper.
        /// </summary>
        private static bool IsDisposable(IResource resource) => typeof(IDisposable).IsAssignableFrom(resource.ValueObject.GetType());

        /// <summary>
        /// The two conditions depend on opposite nullness of GarbageCollectorResource, so at most
        /// one can apply. The activity-wide flag decides only for resources without a
        /// GarbageCollectorResource, and the per-resource IgnoreResult decides only for those that
        /// have one.
        /// </summary>
        private bool CanIgnoreResult(GraphProjectGarbageCollectorContextResource garbageCollectorContextResource, GraphProjectActivityContext context)
            => IsDisposableAndShouldIgnoreAllNotProjectResourcesResults(garbageCollectorContextResource, context) || 
                IsTaggedToDisposeAndShouldIgnoreResult(garbageCollectorContextResource);

        private static bool IsDisposableAndShouldIgnoreAllNotProjectResourcesResults(GraphProjectGarbageCollectorContextResource garbageCollectorContextResource, GraphProjectActivityContext context)
            => garbageCollectorContextResource.GarbageCollectorResource is null && context.ActivityContext.Activity.IgnoreResultOnResourcesFinish;

        private static bool IsTaggedToDisposeAndShouldIgnoreResult(GraphProjectGarbageCollectorContextResource garbageCollectorContextResource)
            => garbageCollectorContextResource.GarbageCollectorResource is not null && garbageCollectorContextResource.GarbageCollectorResource.IgnoreResult;
    }
}
