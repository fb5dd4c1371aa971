/*
 * Environment-specific name for the shared user-group permission fields; it adds nothing.
 */
using AlraLio.Dtos.Identity;

namespace AlraLio.Dtos.Environments
{
    public class EnvironmentUserGroupPermissionDto : EntityUserGroupPermissionsDto
    {
    }
}
