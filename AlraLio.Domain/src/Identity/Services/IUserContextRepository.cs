using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Services
{
    /// <summary>
    /// Repository limited to the entities the current user holds a permission for.
    /// </summary>
    public interface IUserContextRepository<TEntity> : IRepository<TEntity>
        where TEntity : Entity
    {
    }

    /// <summary>
    /// Form that names the permission type the entity keeps per user group.
    /// </summary>
    public interface IUserContextRepository<TEntity, TPermissions> : IUserContextRepository<TEntity>
        where TEntity : Entity, IHasUserGroupPermissions<TPermissions>
        where TPermissions : EntityUserGroupPermissions
    {
    }
}
