/*
 * Flags enum of member roles. None is zero and Administrator is the only defined bit.
 */
using System;

namespace AlraLio.HostApi.Identity
{
    [Flags]
    public enum UserGroupMemberRolesDto
    {
        None = 0x00,

        Administrator = 0x01,
    }    
}
