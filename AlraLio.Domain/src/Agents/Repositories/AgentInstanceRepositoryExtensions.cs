using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Agents.Entities;

namespace AlraLio.Domain.Agents.Repositories
{
    public static class AgentInstanceRepositoryExtensions
    {
        /// <summary>
        /// Agent instances whose server name is one of <paramref name="serverNames"/>, in one query.
        /// Names are stored lower-cased, so callers pass them lower-cased.
        /// </summary>
        public static IEnumerable<AgentInstance> GetAgentInstancesFromServerNames(this IRepository<AgentInstance> repository, string[] serverNames)
        {
            return repository.Store
                .Where(x => serverNames.Contains(x.ServerName))
                .ToList();
        }
    }
}
