/*
 * Lists the permission names that make up an authorization configuration.
 */
using System.Collections.Generic;

namespace AlraLio.Domain.Auth.Contracts
{
    public interface IAuthorizationConfiguration
    {
        ICollection<string> Permissions { get; }
    }
}
