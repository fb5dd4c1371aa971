/*
 * Required link to one user; unlike IMayHaveUserRelated, the id cannot be null.
 */
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Contracts
{
    public interface IUserRelated
    {
        long UserId { get; set; }
        User User { get; set; }
    }
}
