/*
 * Declares async membership loads: a single one for a group and user ID pair, and lists by user ID
 * or by group ID.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Identity.DataLoader
{
    public interface IUserGroupMemberLoader
    {
        Task<UserGroupMember> LoadMembershipAsync(long userGroupId, long userId);

        Task<IEnumerable<UserGroupMember>> LoadMembershipsByUserIdAsync(long id);

        Task<IEnumerable<UserGroupMember>> LoadUserGroupMembersAsync(long userGroupId);
    }
}
