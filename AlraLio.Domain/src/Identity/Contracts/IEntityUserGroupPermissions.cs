/*
 * Read-only view of a permission that pairs one user group id with one entity id.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Core.Domain.Entities;

namespace AlraLio.Domain.Identity.Contracts
{
    public interface IEntityUserGroupPermissions
    {
        long UserGroupId { get; }
        long EntityId { get; }
    }
}
