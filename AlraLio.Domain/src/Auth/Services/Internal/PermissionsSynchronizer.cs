/*
 * Creates missing Permission records and grants the declared names to role 1 for each
 * authorization configuration found by reflection. SyncCurrentDomainAsync discovers the concrete
 * implementations and calls Sync on each in turn, awaiting each call before starting the next.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Auth.Builders;
using AlraLio.Domain.Auth.Contracts;
using AlraLio.Domain.Auth.Entities;


namespace AlraLio.Domain.Auth.Services.Internal
{
    /// <summary>
    /// Makes the stored permissions and the role with id 1 match what every
    /// IAuthorizationConfiguration in the loaded AlraLio assemblies declares.
    /// </summary>
    public class PermissionsSynchronizer : IPermissionsSynchronizer
    {

        private readonly IPermissionManager _permissions;
        private readonly IManager<Role, RoleBuilder> _roles;

        public PermissionsSynchronizer(IPermissionManager permissions, IManager<Role, RoleBuilder> roles)
        {
            _permissions = permissions ?? throw new ArgumentNullException(nameof(permissions));
            _roles = roles ?? throw new ArgumentNullException(nameof(roles));
        }

        /// <summary>
        /// A permission is created only when no record with exactly that name exists. The role edit
        /// then adds every declared name, and AddPermission skips names already on the role.
        /// </summary>
        public async Task Sync(IAuthorizationConfiguration configuration)
        {
            foreach (var permission in configuration.Permissions)
            {
                if (!await _permissions.Repository.AnyAsync(x => x.Name == permission))
                {
                    _permissions.Create(b => b.WithName(permission));
                }
            }

            // Every declared permission is granted to the role with id 1; permissions it already
            // has are kept and none are removed.
            await _roles.EditAsync(1, a =>
            {
                foreach (var permission in configuration.Permissions)
                {
                    a.AddPermission(permission);
                }
            });
        }

        public async Task SyncCurrentDomainAsync()
        {
            // Only assemblies whose full name starts with "AlraLio" are scanned, so
            // configurations in other assemblies are never synced.
            var implementations = AppDomain
                .CurrentDomain
                .GetAssemblies()
                .Where(x => x.FullName.StartsWith(nameof(AlraLio)))
                .SelectMany(x => x.GetTypes())
                .Where(x => typeof(IAuthorizationConfiguration).IsAssignableFrom(x) && !x.IsAbstract && !x.IsInterface)
                .ToList();

            foreach (var implementation in implementations)
            {
                // Activator.CreateInstance needs a public parameterless constructor; a
                // configuration type without one throws and stops the remaining syncs.
                await Sync(Activator.CreateInstance(implementation) as IAuthorizationConfiguration);
            }

        }
    }
}
