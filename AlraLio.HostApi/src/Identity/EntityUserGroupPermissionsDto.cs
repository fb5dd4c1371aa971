/*
 * Abstract base pairing a user group id with delete, permission-management and modify flags, which
 * are all false by default.
 */
namespace AlraLio.HostApi.Identity
{
    public abstract class EntityUserGroupPermissionsDto
    {
        public long UserGroupId { get; set; }        

        public bool CanDelete { get; set; }

        public bool CanManagePermissions { get; set; }

        public bool CanModify { get; set; }
    }
}
