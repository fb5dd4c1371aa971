/*
 * Exposes the identity module's permission names, taken from Permissions.ALL, through
 * IAuthorizationConfiguration.
 */
using System.Collections.Generic;
using AlraLio.Domain.Auth.Contracts;

namespace AlraLio.Host.Services.Identity
{
    public class AuthorizationConfiguration : IAuthorizationConfiguration
    {
        public ICollection<string> Permissions => Services.Identity.Permissions.ALL;
    }
}
