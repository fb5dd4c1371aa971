using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Identity.Events
{
    public partial class OnUserGroupDeletedDeleteSchedules
    {
        /// <summary>
        /// The schedules the group holds a permission on, with every group's permissions loaded.
        /// </summary>
        private Schedule[] GetSchedules(long userGroupId)
            => _schedulesManager.Repository.Store
                .Include(x => x.UserGroupPermissions)
                .Where(x => x.UserGroupPermissions.Any(y => y.UserGroupId == userGroupId))
                .ToArray();
    }
}
