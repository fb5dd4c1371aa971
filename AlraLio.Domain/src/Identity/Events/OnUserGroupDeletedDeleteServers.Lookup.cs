using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Domain.Servers.Entities;

namespace AlraLio.Domain.Identity.Events
{
    public partial class OnUserGroupDeletedDeleteServers
    {
        /// <summary>
        /// The servers the group holds a permission on, with every group's permissions loaded.
        /// </summary>
        private Server[] GetServers(long userGroupId)
            => _servers.Store
                .Include(x => x.UserGroupPermissions)
                .Where(x => x.UserGroupPermissions.Any(y => y.UserGroupId == userGroupId))
                .ToArray();
    }
}
