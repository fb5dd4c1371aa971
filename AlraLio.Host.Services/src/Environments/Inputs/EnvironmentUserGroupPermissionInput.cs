/*
 * Binds the shared user-group permissions input to EnvironmentUserGroupPermissionDto and adds no
 * fields of its own.
 */
using AlraLio.Dtos.Environments;
using AlraLio.Host.Services.Identity.Inputs;

namespace AlraLio.Host.Services.Environments.Inputs
{
    internal class EnvironmentUserGroupPermissionInput : EntityUserGroupPermissionsInput<EnvironmentUserGroupPermissionDto>
    {

    }
}
