/*
 * Required link to one user group by id and navigation.
 */
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Contracts
{
    public interface IUserGroupRelated
    {
        long UserGroupId { get; set; }
        UserGroup UserGroup { get; set; }
    }
}
