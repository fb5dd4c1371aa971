using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Domain.Identity.Events
{
    public partial class OnUserGroupDeletedDeleteTestCases
    {
        /// <summary>
        /// The test cases the group holds a permission on, with every group's permissions loaded.
        /// </summary>
        private TestCase[] GetTestCases(long userGroupId)
            => _testcaseManager.Repository.Store
                .Include(x => x.UserGroupPermissions)
                .Where(x => x.UserGroupPermissions.Any(y => y.UserGroupId == userGroupId))
                .ToArray();
    }
}
