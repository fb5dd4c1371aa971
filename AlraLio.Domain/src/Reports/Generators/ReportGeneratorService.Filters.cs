using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace AlraLio.Domain.Reports.Generators
{
    public partial class ReportGeneratorService
    {
        /// <summary>
        /// Ids of the graph projects at <paramref name="version"/> on which any of the given user
        /// groups has permissions, ordered by the project's display name.
        /// </summary>
        private async Task<IEnumerable<long>> GetGraphProjectsIdsOrderedByDisplayName(string version, IEnumerable<long> userGroupsIds)
        {
            return await _graphProjectsRepository.Store
                .Where(x => x.Version == version && x.ActivityHeader.UserGroupPermissions.Any(p => userGroupsIds.Contains(p.UserGroupId)))
                .OrderBy(x => x.ActivityHeader.DisplayName)
                .Select(x => x.Id)
                .ToListAsync();
        }

        /// <summary>
        /// Text shown under "Filtros utilizados" in the report: the version and the user groups'
        /// names.
        /// </summary>
        private string GetUserGroupsFilterDisplayName(string version, IEnumerable<long> userGroupsIds)
        {
            var userGroupsNames = _userGroupsRepository.Store
                .Where(x => userGroupsIds.Contains(x.Id))
                .OrderBy(x => x.DisplayName)
                .Select(x => x.DisplayName)
                .ToList();

            return $"Versão: {version} | Grupos de usuários: {string.Join(", ", userGroupsNames)}";
        }
    }
}
