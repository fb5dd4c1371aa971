/*
 * Builds quality dashboard data from the cached last executions of graph projects, keeping
 * separate counts of successful, failed and not-executed projects. The dashboard path loads
 * executions, creates one QualityGroupResult for each requested user group id found in the
 * repository, and then raises that group's counters once for each execution that lists the group.
 * The executions-result path counts the same three outcomes as overall totals instead of per
 * group. Filtered execution lists either pass their name and status filters to the cache or apply
 * them in memory here. Executions are read only from the cache, and the repository supplies only
 * group descriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Dashboards.Services;
using AlraLio.Domain.Dashboards.Services.Results;
using AlraLio.Domain.Dashboards.ValueObjects;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Host.Services
{
    public class QualityDashboardManager : IQualityDashboardManager
    {
        private readonly IRepository<UserGroup> _userGroupsRepository;
        /// <summary>
        /// Every execution this class reads comes from this cache, whatever the filters.
        /// </summary>
        private readonly IQualityDashboardMemoryCache _dashboardCache;

        public QualityDashboardManager(
            IRepository<UserGroup> userGroupsRepository,
            IQualityDashboardMemoryCache dashboardCache)
        {
            _userGroupsRepository = userGroupsRepository ?? throw new ArgumentNullException(nameof(userGroupsRepository));
            _dashboardCache = dashboardCache ?? throw new ArgumentNullException(nameof(dashboardCache));
        }

        /// <summary>
        /// Only groups that exist in the repository receive counts. Example: for ids {1,2} where
        /// group 2 is missing, an execution tagged {2,3} changes no counter.
        /// </summary>
        public QualityDashboard GetQualityDashboardResult(string version, IEnumerable<long> userGroupIds)
        {
            var executions = GetExecutions(version, userGroupIds);
            var qualityGroups = GetQualityGroupsResult(executions, userGroupIds);
            // Passes the dictionary's value collection, so the group order follows the
            // dictionary's enumeration rather than the order of userGroupIds.
            var qualityGroupsAsArray = qualityGroups.Values;

            return new QualityDashboard(qualityGroupsAsArray);
        }

        /// <summary>
        /// The counts are totals over the filtered executions rather than per group, so an
        /// execution tagged with several groups counts once here.
        /// </summary>
        public ExecutionsResult GetQualityDashboardExecutionsResult(
            string version,
            IEnumerable<long> userGroupIds,
            string graphProjectName,
            IEnumerable<GraphProjectExecutionResultFlag> resultStatusIn)
        {
            var executions = GetExecutions(version, userGroupIds, graphProjectName, resultStatusIn);

            int successfullyExecutedGraphProjectsCount = 0;
            int errorExecutedGraphProjectsCount = 0;
            int notExecutedGraphProjectsCount = 0;

            foreach (var execution in executions)
            {
                if (execution is NotExecutedGraphProject)
                {
                    notExecutedGraphProjectsCount++;
                    continue;
                }

                // Any execution that is not a NotExecutedGraphProject must be an
                // ExecutedGraphProject, or this cast throws InvalidCastException.
                var executedData = (ExecutedGraphProject)execution;

                // Results other than Success and Failed match no case and are counted nowhere, so
                // the three totals can add up to less than the number of executions.
                switch (executedData.PlaybackLogResult)
                {
                    case PlaybackLogResultFlag.Success:
                        successfullyExecutedGraphProjectsCount++;
                        continue;
                    case PlaybackLogResultFlag.Failed:
                        errorExecutedGraphProjectsCount++;
                        continue;
                }
            }

            return new ExecutionsResult(
                successfullyExecutedGraphProjectsCount,
                errorExecutedGraphProjectsCount,
                notExecutedGraphProjectsCount);
        }

        public IQueryable<GraphProjectExecution> GetExecutions(string version, IEnumerable<long> userGroupIds)
        {
            return _dashboardCache.GetLastGraphProjectExecutions(version, userGroupIds).AsQueryable();
        }

        /// <summary>
        /// Passes the name and status filters to the cache, whereas GetQualityDashboardDetailed
        /// fetches unfiltered executions and filters them in this class.
        /// </summary>
        public IQueryable<GraphProjectExecution> GetExecutions(
            string version,
            IEnumerable<long> userGroupIds,
            string graphProjectName,
            IEnumerable<GraphProjectExecutionResultFlag> resultStatusIn)
        {
            return _dashboardCache
                .GetLastGraphProjectExecutions(version, userGroupIds, graphProjectName, resultStatusIn)
                .AsQueryable();
        }

        /// <summary>
        /// Applies the name filter first and then the status filter. The status step copies matches
        /// into a list, so the returned query no longer defers to the cache.
        /// </summary>
        public IQueryable<GraphProjectExecution> GetQualityDashboardDetailed(
            string version,
            IEnumerable<long> userGroupIds,
            string graphProjectName,
            IEnumerable<GraphProjectExecutionResultFlag> resultStatusIn)
        {
            var executions = GetExecutions(version, userGroupIds);
            executions = GetExecutionsWithGraphProjectName(executions, graphProjectName);
            executions = GetExecutionsWithResultStatusIn(executions, resultStatusIn);

            return executions;
        }

        private IDictionary<long, QualityGroupResult> GetQualityGroupsResult(
            IEnumerable<GraphProjectExecution> executions,
            IEnumerable<long> userGroupIds)
        {
            var qualityGroups = GetQualityGroups(userGroupIds);

            AddExecutionsInQualityGroups(executions, qualityGroups);

            return qualityGroups;
        }

        private static void AddExecutionsInQualityGroups(
            IEnumerable<GraphProjectExecution> executions,
            IDictionary<long, QualityGroupResult> qualityGroups)
        {
            foreach (var execution in executions)
            {
                AddExecutionInQualityGroups(qualityGroups, execution);
            }
        }

        private static void AddExecutionInQualityGroups(
            IDictionary<long, QualityGroupResult> qualityGroups,
            GraphProjectExecution execution)
        {
            // An execution linked to several groups raises a counter in each of those groups.
            foreach (var userGroupId in execution.UserGroupIds)
            {
                AddExecutionInQualityGroup(qualityGroups, execution, userGroupId);
            }
        }

        private static void AddExecutionInQualityGroup(
            IDictionary<long, QualityGroupResult> qualityGroups,
            GraphProjectExecution execution,
            long userGroupId)
        {
            // Group ids that were not loaded from the repository are skipped silently and never
            // added to the dictionary.
            if (qualityGroups.TryGetValue(userGroupId, out var qualityGroup))
            {
                AddExecutionInQualityGroup(execution, qualityGroup);
            }
        }

        private static void AddExecutionInQualityGroup(GraphProjectExecution execution, QualityGroupResult qualityGroup)
        {
            if (execution is NotExecutedGraphProject)
            {
                qualityGroup.NotExecuted++;

                return;
            }

            var executedData = (ExecutedGraphProject)execution;

            // As in the totals method, results other than Success and Failed leave every counter
            // unchanged.
            switch (executedData.PlaybackLogResult)
            {
                case PlaybackLogResultFlag.Success:
                    qualityGroup.Success++;
                    break;
                case PlaybackLogResultFlag.Failed:
                    qualityGroup.Failed++;
                    break;
            }
        }

        private IDictionary<long, QualityGroupResult> GetQualityGroups(IEnumerable<long> ids)
        {
            // Enumerates the caller's sequence once, so the Contains check in the query runs
            // against a fixed array.
            var idsAsArray = ids.ToArray();

            // ToList runs the repository query before ToDictionary keys the results by GroupId.
            // Requested ids that are absent from the store get no entry.
            return _userGroupsRepository.Store
                .Where(x => idsAsArray.Contains(x.Id))
                .Select(x => new QualityGroupResult
                {
                    GroupDescription = x.DisplayName,
                    GroupId = x.Id,
                    ParentId = x.ParentId
                })
                .ToList()
                .ToDictionary(x => x.GroupId);
        }

        private IQueryable<GraphProjectExecution> GetExecutionsWithGraphProjectName(
            IQueryable<GraphProjectExecution> executions,
            string graphProjectName)
        {
            // A null name means no name filter, while an empty string keeps every execution
            // because Contains("") is true.
            if (graphProjectName == null)
            {
                return executions;
            }

            // Lowercases both sides to make a case-insensitive substring match; for example,
            // "Login" matches "UserLoginFlow".
            return executions.Where(x => x.GraphProjectName.ToLower().Contains(graphProjectName.ToLower()));
        }

        private IQueryable<GraphProjectExecution> GetExecutionsWithResultStatusIn(
            IQueryable<GraphProjectExecution> executions,
            IEnumerable<GraphProjectExecutionResultFlag> resultStatusIn)
        {
            // A null or empty status list means no status filter, and the query is returned
            // unchanged.
            if (resultStatusIn.IsNullOrEmpty())
            {
                return executions;
            }

            var queryResult = new List<GraphProjectExecution>();

            // Not-run projects come first, then the requested successes and failures.
            if (resultStatusIn.Any(x => x == GraphProjectExecutionResultFlag.NotExecuted))
            {
                var notExecuted = executions.Where(x => x is NotExecutedGraphProject);

                queryResult.AddRange(notExecuted);
            }

            // Each flag is tested with Any, so a flag repeated in resultStatusIn still adds its
            // executions only once.
            var executedMaster = executions
                .Where(x => x is ExecutedGraphProject)
                .Cast<ExecutedGraphProject>();

            if (resultStatusIn.Any(x => x == GraphProjectExecutionResultFlag.Success))
            {
                var successfullyExecuted = executedMaster.Where(x => x.PlaybackLogResult == PlaybackLogResultFlag.Success);

                queryResult.AddRange(successfullyExecuted);
            }

            if (resultStatusIn.Any(x => x == GraphProjectExecutionResultFlag.Failed))
            {
                var errorExecuted = executedMaster.Where(x => x.PlaybackLogResult == PlaybackLogResultFlag.Failed);

                queryResult.AddRange(errorExecuted);
            }

            // The list is grouped by status in the order not-executed, success, failed, rather
            // than in the cache's order.
            return queryResult.AsQueryable();
        }
    }
}
