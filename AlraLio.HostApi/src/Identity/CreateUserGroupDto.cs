/*
 * Create input that adds a parent group id and initial members. Members starts empty and ParentId
 * defaults to zero.
 */
using System.Collections.Generic;
using System.Net.Mail;
using AlraLio.Dtos.Identity;


namespace AlraLio.HostApi.Identity
{
    public class CreateUserGroupDto : AbstractUserGroupDto
    {
        public long ParentId { get; set; }


        public ICollection<UserGroupMemberDto> Members { get; set; } = new List<UserGroupMemberDto>();
    }
}
