namespace AlraLio.Domain.Auth.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Domain.Identity.Entities;

    public partial class Authorizer
    {
        /// <summary>
        /// Names of the permissions held by any role of the user.
        /// </summary>
        private ISet<string> GetUserPermissions(User user)
        {
            var roleIds = _userRoles.Find(x => x.UserId == user.Id).Select(x => x.RoleId).ToArray();
            return _roles.Find(x => roleIds.Contains(x.Id))
                .SelectMany(x => x.Permissions ?? Enumerable.Empty<string>())
                .ToHashSet();
        }
    }
}
