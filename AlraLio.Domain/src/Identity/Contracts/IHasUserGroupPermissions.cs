/*
 * Marks an entity that carries a settable collection of user group permission records of type T.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Identity.Entities;
using System.Collections.Generic;

namespace AlraLio.Domain.Identity.Contracts
{
    public interface IHasUserGroupPermissions<T> : IEntity where T : EntityUserGroupPermissions
    {
        ICollection<T> UserGroupPermissions { get; set; }
    }
}
