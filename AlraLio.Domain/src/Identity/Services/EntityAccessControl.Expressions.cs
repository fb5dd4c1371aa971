using System;
using System.Linq;
using System.Linq.Expressions;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Services {
    public partial class EntityAccessControl<TEntity, TPermissions> {
        /// <summary>
        /// Permission rows of every group the user reaches (its own groups and their hierarchy),
        /// as a filter the database can run.
        /// </summary>
        protected Expression<Func<TPermissions, bool>> GetAllPermissionsExpressionAsync(User user) {
            long[] userGroupIds = _userGroupAC.GetByUser(user).Select(x => x.UserGroupId).ToArray();
            return x => userGroupIds.Contains(x.UserGroupId);
        }
    }
}
