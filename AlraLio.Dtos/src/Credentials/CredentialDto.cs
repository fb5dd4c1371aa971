/*
 * Base credential shape: an Id from EntityDto, a display name, and per-user-group permission
 * entries that derived credential types inherit.
 */
using System.Collections.Generic;
using AlraLio.Dtos.Generics;

namespace AlraLio.Dtos.Credentials
{
    public class CredentialDto : EntityDto
    {
        public string DisplayName { get; set; }

        public ICollection<CredentialUserGroupPermissionsDto> UserGroupPermissions { get; set; }
    }
}
