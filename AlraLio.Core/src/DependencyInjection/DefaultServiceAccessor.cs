/*
 * Forwards service lookups to the IServiceProvider given at construction; the required variants
 * throw when a service is not registered, and the others return null.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Core.DependencyInjection
{
    public class DefaultServiceAccessor : IServiceAccessor
    {
        protected readonly IServiceProvider _currentContext;

        public DefaultServiceAccessor(IServiceProvider currentContext)
        {
            _currentContext = currentContext ?? throw new ArgumentNullException(nameof(currentContext));
        }

        /// <summary>
        /// Subclasses can override this to resolve from a different provider while keeping the
        /// public methods unchanged.
        /// </summary>
        protected virtual IServiceProvider Provider => _currentContext;

        public virtual T GetRequiredService<T>() =>
            (T)Provider.GetRequiredService<T>();

        public virtual object GetRequiredService(Type t) =>
            Provider.GetRequiredService(t);

        public virtual T GetService<T>() =>
            (T)Provider.GetService<T>();

        public virtual object GetService(Type t) =>
            Provider.GetService(t);
    }
}
