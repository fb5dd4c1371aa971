using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Identity.Events
{
    public partial class OnUserGroupDeletedDeleteActivities
    {
        /// <summary>
        /// The activity headers the group holds a permission on, with every group's permissions loaded.
        /// </summary>
        private ActivityHeader[] GetActivityHeaders(long userGroupId)
            => _headers.Store
                .Include(x => x.UserGroupPermissions)
                .Where(x => x.UserGroupPermissions.Any(y => y.UserGroupId == userGroupId))
                .ToArray();
    }
}
