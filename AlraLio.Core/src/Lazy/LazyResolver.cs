/*
 * Lazy<T> that resolves a required T from the provider on first Value.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Core.Lazy
{
    public class LazyResolver<T> : Lazy<T>
    {
        public LazyResolver(IServiceProvider services) : base(() => services.GetRequiredService<T>()) {
        }
    }
}
