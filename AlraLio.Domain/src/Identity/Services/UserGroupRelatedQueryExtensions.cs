using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Identity.Contracts;

namespace AlraLio.Domain.Identity.Services
{
    public static class UserGroupRelatedQueryExtensions
    {
        /// <summary>
        /// Rows of any of the user groups (e.g. the permissions from GetAllPermissionsQuery); null or
        /// empty ids apply no filter.
        /// </summary>
        public static IQueryable<T> WithUserGroupIdIn<T>(this IQueryable<T> query, IEnumerable<long> userGroupIds)
            where T : IUserGroupRelated
        {
            if (userGroupIds.IsNullOrEmpty())
            {
                return query;
            }

            return query.Where(x => userGroupIds.Contains(x.UserGroupId));
        }
    }
}
