/*
 * Server name and description with per-user-group permission entries. UserGroupPermissions starts
 * null, and ServerUserGroupPermissionsDto only makes the abstract permission base concrete.
 */
using System.Collections.Generic;
using AlraLio.Dtos.Identity;
using AlraLio.HostApi.Identity;

namespace AlraLio.HostApi.Servers
{
    public class ServerDto
    {
        public string Name { get; set; }


        public string Description { get; set; }


        public ICollection<ServerUserGroupPermissionsDto> UserGroupPermissions { get; set; }


        public ServerDto()
        {

        }
    }

    public class ServerUserGroupPermissionsDto : EntityUserGroupPermissionsDto
    {
    }
}
