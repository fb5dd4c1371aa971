using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Identity;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Identity.DataLoader
{
    /// <summary>
    /// Loader para grupos de usuários.
    /// </summary>
    public interface IUserGroupLoader : IEntityLoader<UserGroup>
    {
        /// <summary>
        /// Obtém os grupos pais do grupo informado pelo ID da hierarquia.
        /// </summary>
        Task<IEnumerable<UserGroup>> LoadParentsByHidAsync(HierarchyId id);

        /// <summary>
        /// Carrega os membros dos grupos.
        /// </summary>
        Task<IEnumerable<UserGroupMember>> LoadMembersAsync(UserGroup instance);
    }
}
