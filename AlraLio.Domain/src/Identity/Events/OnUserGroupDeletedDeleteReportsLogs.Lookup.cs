using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Identity.Events
{
    public partial class OnUserGroupDeletedDeleteReportsLogs
    {
        /// <summary>
        /// The report logs the group holds a permission on, with every group's permissions loaded.
        /// </summary>
        private ReportLog[] GetReportsLogs(long userGroupId)
            => _reportLogManager.Repository.Store
                .Include(x => x.UserGroupPermissions)
                .Where(x => x.UserGroupPermissions.Any(y => y.UserGroupId == userGroupId))
                .ToArray();
    }
}
