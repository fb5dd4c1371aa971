/*
 * Server-specific input for one group permission entry; it declares nothing of its own beyond the
 * shared generic base.
 */
using AlraLio.Host.Services.Identity.Inputs;
using AlraLio.HostApi.Servers;

namespace AlraLio.Host.Services.Servers.Inputs
{
    internal class ServerUserGroupPermissionsInput : EntityUserGroupPermissionsInput<ServerUserGroupPermissionsDto>
    {
    }
}
