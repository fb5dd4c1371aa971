/*
 * Copies objects through builders. For an instance's runtime type it asks IBuilderSetFactory for a
 * cloneable builder set, resolves that set's builder type from the service provider, and has the
 * set copy the instance into the builder. Clone returns a builder loaded from the source, while
 * CloneTo first binds the builder to an existing target with WithInstance and then copies the
 * source onto it. The extension methods cast the returned IBuilder to a concrete builder type.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core.Domain.Builders;

namespace AlraLio.Core.Domain.Services
{
    public class ObjectCloner : IObjectCloner
    {
        protected readonly IServiceProvider _services;
        protected readonly IBuilderDiscovery _builderDiscovery;
        protected readonly IBuilderSetFactory _builderSetFactory;

        public ObjectCloner(IServiceProvider services, IBuilderDiscovery builderDiscovery, IBuilderSetFactory builderSetFactory)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
            _builderDiscovery = builderDiscovery ?? throw new ArgumentNullException(nameof(builderDiscovery));
            _builderSetFactory = builderSetFactory ?? throw new ArgumentNullException(nameof(builderSetFactory));
        }

        /// <summary>
        /// A null instance throws NullReferenceException at GetType.
        /// </summary>
        public virtual IBuilder Clone(object instance)
        {
            var set = _builderSetFactory.GetCloneableBuilderSet(instance.GetType());

            var builder = _services.GetRequiredService(set.BuilderType);

            set.Clone(builder, instance);

            return (IBuilder)builder;
        }

        public virtual IBuilder CloneTo(object source, object target)
        {
            // The type check runs before any lookup, so mismatched types fail before a builder is
            // resolved.
            CheckSourceAndTarget(source, target);

            var set = _builderSetFactory.GetCloneableBuilderSet(source.GetType());

            var builder = _services.GetRequiredService(set.BuilderType);

            // The target is bound before Clone copies from source, so the builder acts on target.
            set.WithInstance(builder, target);
            set.Clone(builder, source);

            return (IBuilder)builder;
        }

        protected void CheckSourceAndTarget(object source, object target)
        {
            // The exact runtime types must match, so a subclass and its base class count as
            // different.
            if (source.GetType() != target.GetType())
            {
                throw new InvalidOperationException($"Fonte e destino possuem tipos diferentes");
            }
        }
    }

    public static class ObjectClonerExtensions
    {
        /// <summary>
        /// The cast throws InvalidCastException when the returned builder is not a T.
        /// </summary>
        public static T Clone<T>(this IObjectCloner cloner, object instance) where T : IBuilder
        {
            return (T)cloner.Clone(instance);
        }

        public static T CloneTo<T>(this IObjectCloner cloner, object source, object target) where T : IBuilder
        {
            return (T)cloner.CloneTo(source, target);
        }
    }
}
