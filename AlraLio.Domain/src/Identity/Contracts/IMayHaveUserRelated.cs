/*
 * Optional link to a user; a null UserId means no user is linked.
 */
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Contracts
{
    public interface IMayHaveUserRelated
    {
        long? UserId { get; set; }
        User User { get; set; }
    }
}
