/*
 * Hands out IAuthContext by resolving it from the service accessor each time Context is read. The
 * singleton registration of this accessor therefore never caches a single context.
 */
#region

using System;
using AlraLio.Core.DependencyInjection;

#endregion

namespace AlraLio.Domain.Auth.Services
{
    public class AuthContextAcessor : IAuthContextAccessor
    {
        private readonly IServiceAccessor _services;

        public IAuthContext Context => _services.GetRequiredService<IAuthContext>();

        #region [ constructor ]

        public AuthContextAcessor(IServiceAccessor services)
        {
            _services = services ?? throw new ArgumentNullException(nameof(services));
        }

        #endregion
    }
}
