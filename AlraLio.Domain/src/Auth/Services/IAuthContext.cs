/*
 * Extends the user context with the calling agent, the user's groups and their entity-level
 * permissions. This gives authorization checks one place to read all three from.
 */
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Identity.Entities;
using System.Collections.Generic;

namespace AlraLio.Domain.Auth.Services
{
    public interface IAuthContext : AlraLio.Domain.Identity.Services.IUserContext
    {
        /// <summary>
        /// The agent the current request came from.
        /// </summary>
        AgentInstance CurrentAgent { get; }
        IEnumerable<UserGroup> UserGroups { get; }
        IEnumerable<EntityUserGroupPermissions> EntityUserGroupPermissions { get; }
    }
}
