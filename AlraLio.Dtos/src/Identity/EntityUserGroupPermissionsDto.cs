/*
 * Permissions one user group holds on an entity: flags for delete, modify and manage-permissions.
 */
namespace AlraLio.Dtos.Identity
{
    public class EntityUserGroupPermissionsDto
    {
        public long UserGroupId { get; set; }
        public bool CanDelete { get; set; }
        public bool CanManagePermissions { get; set; }
        public bool CanModify { get; set; }
    }
}
