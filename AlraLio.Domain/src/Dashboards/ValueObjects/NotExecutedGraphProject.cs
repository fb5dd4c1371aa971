/*
 * A graph project with no execution; it adds nothing to the shared base data and only forwards its
 * constructor arguments.
 */
using System.Collections.Generic;

namespace AlraLio.Domain.Dashboards.ValueObjects
{
    public sealed class NotExecutedGraphProject : GraphProjectExecution
    {
        public NotExecutedGraphProject(long graphProjectId, string? graphProjectName, string version, IEnumerable<long> userGroupsIds) : base(graphProjectId, graphProjectName, version, userGroupsIds)
        {
        }
    }
}
