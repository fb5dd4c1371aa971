using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Domain.Environments.Entities;

namespace AlraLio.Domain.Identity.Events
{
    public partial class OnUserGroupDeletedDeleteEnvironments
    {
        /// <summary>
        /// The environments the group holds a permission on, with every group's permissions loaded.
        /// </summary>
        private EnvironmentSettings[] GetEnvironemnts(long userGroupId)
            => _environments.Store
                .Include(x => x.UserGroupPermissions)
                .Where(x => x.UserGroupPermissions.Any(y => y.UserGroupId == userGroupId))
                .ToArray();
    }
}
