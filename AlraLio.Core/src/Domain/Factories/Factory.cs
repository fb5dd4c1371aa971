/*
 * Resolves a TBuilder from the service provider and drives it. New returns the resolved builder as
 * is, and Modify seeds that builder with an existing instance through WithInstance. The Action
 * overloads run the caller's configuration on the builder and then return Build's result. Every
 * builder comes from the container, so GetRequiredService throws when TBuilder is not registered.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core.Domain.Builders;

namespace AlraLio.Core.Domain.Factories
{
    public class Factory<T, TBuilder> : IFactory<T, TBuilder> where T : new() where TBuilder : Builder<T>
    {
        private readonly IServiceProvider _services;

        public Factory(IServiceProvider services)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
        }

        public TBuilder New()
        {
            return _services.GetRequiredService<TBuilder>();
        }

        public T New(Action<TBuilder> action)
        {
            var builder = New();
            action.Invoke(builder);
            return builder.Build();
        }

        public TBuilder Modify(T instance)
        {
            return New().WithInstance(instance) as TBuilder;
        }

        public T Modify(T instance, Action<TBuilder> action)
        {
            var builder = Modify(instance);
            action.Invoke(builder);
            return builder.Build();
        }
    }
}
