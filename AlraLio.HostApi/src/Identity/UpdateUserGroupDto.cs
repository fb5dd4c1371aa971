/*
 * Update input that describes membership as a diff: user ids to remove and members to add or
 * update, both starting empty.
 */
using System.Collections.Generic;
using AlraLio.Dtos.Identity;


namespace AlraLio.HostApi.Identity
{
    public class UpdateUserGroupDto : AbstractUserGroupDto
    {
        public ICollection<long> RemoveMembers { get; set; } = new List<long>();


        public ICollection<UserGroupMemberDto> AddOrUpdateMembers { get; set; } = new List<UserGroupMemberDto>();
    }
}
