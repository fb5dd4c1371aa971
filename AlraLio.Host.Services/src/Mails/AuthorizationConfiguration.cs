/*
 * Exposes the mail module's permission names to the authorization configuration, rebuilt on every
 * read.
 */
using AlraLio.Domain.Auth.Contracts;
using System.Collections.Generic;

namespace AlraLio.Host.Services.Mails
{
    public class AuthorizationConfiguration : IAuthorizationConfiguration
    {
        public ICollection<string> Permissions => Mails.Permissions.ALL;
    }
}
