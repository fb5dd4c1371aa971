/*
 * Common data for graph projects, executed or not: id, name, version and user group ids. Values
 * are set once by the protected constructor, and the group ids sequence is kept as passed.
 */
using System.Collections.Generic;

namespace AlraLio.Domain.Dashboards.ValueObjects
{
    public abstract class GraphProjectExecution
    {
        public string? GraphProjectName { get; private set; }

        public long GraphProjectId { get; private set; }

        public string? Version { get; private set; }

        public IEnumerable<long> UserGroupIds { get; private set; }

        protected GraphProjectExecution(long graphProjectId, string? graphProjectName, string version, IEnumerable<long> userGroupsIds)
        {
            GraphProjectId = graphProjectId;
            GraphProjectName = graphProjectName;
            Version = version;
            UserGroupIds = userGroupsIds;
        }
    }
}
