/*
 * Manages Permission entities through the Manager base. GetOrCreateAsync returns a stored
 * permission found by exact name, or builds a new one with that name.
 */
#region

using System.Linq;
using System.Threading.Tasks;
using AlraLio.Domain.Auth.Builders;

#endregion

namespace AlraLio.Domain.Auth.Services
{
    using Core.Domain.Services;
    using Entities;

    public class PermissionManager : Manager<Permission, PermissionBuilder>, IPermissionManager
    {
        #region constructor

        public PermissionManager(IManagerServices<Permission, PermissionBuilder> services) : base(services)
        {
        }

        #endregion

        public async Task<Permission> GetOrCreateAsync(string name)
        {
            // The name match is exact equality, so names that differ in any way produce separate
            // permissions.
            var permission = await Repository.FirstOrDefaultAsync(x => x.Name == name);
            if (permission != null)
                return permission;
            // Builds the new Permission through the base Create, with the builder setting only its
            // name.
            return Create(b => b.WithName(name));
        }
    }
}
