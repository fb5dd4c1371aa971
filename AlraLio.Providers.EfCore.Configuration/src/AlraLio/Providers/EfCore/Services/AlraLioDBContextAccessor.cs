/*
 * Resolves AlraLioDbContext from IServiceAccessor on every read of Context, so which instance
 * comes back depends on the context's registered lifetime.
 */
using System;
using AlraLio.Core.DependencyInjection;

namespace AlraLio.Providers.EfCore.Services
{
    public class AlraLioDbContextAccessor : IAlraLioDbContextAccessor
    {
        private readonly IServiceAccessor _services;
        public AlraLioDbContextAccessor(IServiceAccessor services)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
        }

        /// <summary>
        /// Throws if AlraLioDbContext is not registered.
        /// </summary>
        public AlraLioDbContext Context => _services.GetRequiredService<AlraLioDbContext>();
    }
}
