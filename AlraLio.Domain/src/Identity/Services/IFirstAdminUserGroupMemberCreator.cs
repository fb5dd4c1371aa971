/*
 * Given a user, creates an administrator group membership when no administrator exists yet.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Services
{
    public interface IFirstAdminUserGroupMemberCreator
    {
        void CreateFirstAdminAllUserGroupMemberIfNoAdmin(User user);
    }
}
