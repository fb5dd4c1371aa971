/*
 * Links a user id to that member's role flags in a group.
 */
using AlraLio.Dtos.Identity;


namespace AlraLio.HostApi.Identity
{
    public class UserGroupMemberDto
    {
        public long UserId { get; set; }


        public UserGroupMemberRolesDto Roles { get; set; }
    }
}
