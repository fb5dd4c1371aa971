using System;

namespace AlraLio.Domain.Identity.Entities
{
    /// <summary>
    /// Combinable role bits for a group member: None is 0 and Administrator is 0x1.
    /// </summary>
    [Flags]
    public enum UserGroupMemberRoles
    {
        None = 0x0,
        Administrator = 0x1,
    }
}
