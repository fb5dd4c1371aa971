/*
 * Serves IUserContext by reading CurrentUser from the auth context on each access, so the wrapper
 * keeps no user state of its own.
 */
#region

using System;
using AlraLio.Domain.Identity.Entities;

#endregion

namespace AlraLio.Domain.Auth.Services
{
    using Core.DependencyInjection;
    using Domain.Identity.Services;

    public class UserContextWrapper : IUserContext
    {
        private readonly IAuthContextAccessor _auth;

        public UserContextWrapper(IAuthContextAccessor auth)
        {
            _auth = auth ?? throw new ArgumentNullException(nameof(auth));
        }

        public User CurrentUser => _auth.Context.CurrentUser;
    }
}
