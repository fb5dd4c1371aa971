/*
 * Looks up UserGroupAccess entries for a single user or for many. The params overloads return
 * dictionaries keyed by the User object or by the id that was given.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.ValueObjects;
using System.Collections.Generic;

namespace AlraLio.Domain.Identity.Services
{
    public interface IUserGroupAccessManager
    {
        IDictionary<User, IEnumerable<UserGroupAccess>> GetByUser(params User[] users);
        IEnumerable<UserGroupAccess> GetByUser(User user);
        IEnumerable<UserGroupAccess> GetByUserId(long id);
        IDictionary<long, IEnumerable<UserGroupAccess>> GetByUserId(params long[] ids);
    }
}
