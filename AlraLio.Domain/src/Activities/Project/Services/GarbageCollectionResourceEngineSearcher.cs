/*
 * Finds the garbage-collector engine for a resource object by reflection. It searches the
 * resource's runtime type for an implemented IDisposableResource<T> and takes its type argument T.
 * It then builds IResourceGarbageCollectorEngine<T> and asks the service accessor for that type.
 * If no such interface is found, it returns null without touching the accessor.
 */
using System;
using System.Linq;
using AlraLio.Core.DependencyInjection;
using AlraLio.Domain.Activities.Project.Engine;
using AlraLio.Engine.Resources.Contracts;

namespace AlraLio.Domain.Activities.Project.Services
{
    /// <inheritdoc/>
    public class GarbageCollectionResourceEngineSearcher : IGarbageCollectionResourceEngineSearcher
    {
        private readonly IServiceAccessor _serviceAccessor;

        /// <summary>
        /// Inicia uma nova instancia do objeto <see cref="GarbageCollectionResourceEngineSearcher"/>.
        /// </summary>
        /// <param name="serviceAccessor"> Acessador de serviços. </param>
        public GarbageCollectionResourceEngineSearcher(IServiceAccessor serviceAccessor)
        {
            _serviceAccessor = serviceAccessor ?? throw new ArgumentNullException(nameof(serviceAccessor));
        }

        /// <inheritdoc/>
        public object GetGarbageCollectorEngineForResource(object resource)
        {
            // A null resource throws here, because GetType is called on it.
            var disposableResourceInterface = GetDisposableResourceInterface(resource.GetType());

            if (disposableResourceInterface is not null)
            {
                var disposableResourceType = GetDisposableResourceType(disposableResourceInterface);

                var engineType = GetEngineType(disposableResourceType);

                return _serviceAccessor.GetService(engineType);
            }

            return null;
        }
        
        /// <inheritdoc/>
        public bool DoesResourceHaveGarbageCollectorEngine(object resource) => GetGarbageCollectorEngineForResource(resource) is not null;

        private static Type GetDisposableResourceInterface(Type resourceType)
        {
            // If the type implements more than one closed IDisposableResource<>, only the first
            // one that GetInterfaces returns is used, and GetInterfaces returns interfaces in no
            // guaranteed order.
            return resourceType
                .GetInterfaces()
                .FirstOrDefault(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IDisposableResource<>));
        }

        private static Type GetDisposableResourceType(Type disposableResourceInterface)
        {
            return disposableResourceInterface.GenericTypeArguments.First();
        }

        private static Type GetEngineType(Type disposableResourceType)
        {
            // For example, a resource implementing IDisposableResource<IAliasResource> yields
            // IResourceGarbageCollectorEngine<IAliasResource>, which is registered to
            // AliasResourceGarbageCollectorEngine.
            return typeof(IResourceGarbageCollectorEngine<>).MakeGenericType(disposableResourceType);
        }
    }
}
