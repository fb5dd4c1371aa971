/*
 * Links an entity to a Role by id and navigation property.
 */
using AlraLio.Domain.Auth.Entities;

namespace AlraLio.Domain.Auth.Contracts
{
    public interface IRoleRelated
    {
        long RoleId { get; set; }
        Role Role { get; set; }
    }
}
