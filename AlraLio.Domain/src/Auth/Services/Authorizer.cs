/*
 * Checks named permissions against the set returned by GetUserPermissions for a user. It offers a
 * boolean test (Can) and a throwing guard (Check).
 */
namespace AlraLio.Domain.Auth.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Abstractions.Patterns;
    using Core.Domain.Repositories;
    using Domain.Identity.Entities;
    using Entities;

    public partial class Authorizer : IAuthorizer
    {
        private readonly IRepository<Role> _roles;
        private readonly IRepository<UserRole> _userRoles;

        public Authorizer(IRepository<Role> roles, IRepository<UserRole> userRoles)
        {
            _roles = roles ?? throw new ArgumentNullException(nameof(roles));
            _userRoles = userRoles ?? throw new ArgumentNullException(nameof(userRoles));
        }

        public bool Can(User user, params string[] permissionNames)
        {
            var permissions = GetUserPermissions(user);
            // Every requested name must be present. An empty permissionNames array returns true.
            return permissionNames.All(x => permissions.Contains(x));
        }

        /// <summary>
        /// Collects every missing name, then throws a NotAllowedException that carries none of
        /// them. When permissionNames is empty nothing is checked and no exception is thrown.
        /// </summary>
        public void Check(User user, params string[] permissionNames)
        {
            var invalidPermissions = new List<string>();
            var permissions = GetUserPermissions(user);
            foreach (var permissionName in permissionNames)
                if (!permissions.Contains(permissionName))
                    invalidPermissions.Add(permissionName);

            if (invalidPermissions.Any())
                throw new NotAllowedException();
        }
    }
}
