namespace AlraLio.Domain.Auth.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Domain.Identity.Entities;

    public partial class AuthContext
    {
        /// <summary>
        /// Permission rows, on any kind of entity, held by the groups of this context.
        /// </summary>
        private IEnumerable<EntityUserGroupPermissions> GetEntityUserGroupPermissions()
        {
            var ids = UserGroups.Select(x => x.Id).ToArray();
            return _entityPermissions.Find(x => ids.Contains(x.UserGroupId)).ToList();
        }
    }
}
