/*
 * Builds quality dashboard data for one version, limited to the given user group ids: a summary,
 * an executions result, and queryable execution lists. Two of the methods also filter by graph
 * project name and by result flags.
 */
using AlraLio.Domain.Dashboards.Services.Results;
using AlraLio.Domain.Dashboards.ValueObjects;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Domain.Dashboards.Services
{
    public interface IQualityDashboardManager
    {
        QualityDashboard GetQualityDashboardResult(string version, IEnumerable<long> userGroupIds);
        ExecutionsResult GetQualityDashboardExecutionsResult(string version, IEnumerable<long> userGroupIds, string graphProjectName, IEnumerable<GraphProjectExecutionResultFlag> resultStatusIn);
        /// <summary>
        /// The method returns an IQueryable, so callers can add filters or paging before the query
        /// runs on enumeration.
        /// </summary>
        IQueryable<GraphProjectExecution> GetExecutions(string version, IEnumerable<long> userGroupIds);
        IQueryable<GraphProjectExecution> GetQualityDashboardDetailed(string version, IEnumerable<long> userGroupIds, string graphProjectName, IEnumerable<GraphProjectExecutionResultFlag> resultStatusIn);
    }
}
