/*
 * Keeps one dictionary in IMemoryCache, keyed by graph project id, that holds the latest finished
 * run of every graph project, and answers dashboard queries from it. Load builds the dictionary:
 * it reads every project with its header and permissions, picks each project's newest Failed or
 * Success playback log, and turns each project into an ExecutedGraphProject or a
 * NotExecutedGraphProject. Each entry carries the user-group ids allowed to see it, including
 * every ancestor group. Load then stores the dictionary and marks the health checker. Later calls
 * replace, add, remove or rebuild single entries as logs complete or projects change. Only the
 * id-based query refuses to answer before loading.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.Memory;
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Exceptions;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Repositories;
using AlraLio.Domain.Dashboards.Services;
using AlraLio.Domain.Dashboards.ValueObjects;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Repositories;


namespace AlraLio.Host.Services.Dashboards.Services
{
    public class QualityDashboardMemoryCache: IQualityDashboardMemoryCache
    {
        public const string CacheKey = "QualityDashboard";
        /// <summary>
        /// Static, so every instance waits on the same object. Only
        /// CreateOrUpdateGraphProjectExecution takes it, around its copy-and-replace of the
        /// dictionary.
        /// </summary>
        private static readonly object _executionsLock = new object();
        private readonly IMemoryCache _memoryCache;
        private readonly IRepository<PlaybackLog> _playbackLogRepository;
        private readonly IRepository<GraphProjectActivity> _graphProjectRepository;
        private readonly IRepository<UserGroup> _userGroupRepository;
        private readonly IRepository<Domain.Activities.Entities.ActivityHeader> _activityHeaderRepository;
        private readonly IQualityDashboardHealthChecker _healthChecker;

        public QualityDashboardMemoryCache(
            IMemoryCache memoryCache,
            IRepository<PlaybackLog> playbackLogRepository,
            IRepository<GraphProjectActivity> graphProjectRepository,
            IRepository<UserGroup> userGroupRepository,
            IRepository<Domain.Activities.Entities.ActivityHeader> activityHeaderRepository,
            IQualityDashboardHealthChecker healthChecker)
        {
            this._memoryCache = memoryCache ?? throw new ArgumentNullException(nameof(memoryCache));
            this._playbackLogRepository = playbackLogRepository ?? throw new ArgumentNullException(nameof(playbackLogRepository));
            this._graphProjectRepository = graphProjectRepository ?? throw new ArgumentNullException(nameof(graphProjectRepository));
            this._userGroupRepository = userGroupRepository ?? throw new ArgumentNullException(nameof(userGroupRepository));
            this._activityHeaderRepository = activityHeaderRepository ?? throw new ArgumentNullException(nameof(activityHeaderRepository));
            this._healthChecker = healthChecker ?? throw new ArgumentNullException(nameof(healthChecker));
        }

        /// <summary>
        /// MarkAsHealth runs last, so the id-based GetLastGraphProjectExecutions keeps throwing
        /// until the dictionary is in the cache. If any earlier step throws, the checker is never
        /// marked.
        /// </summary>
        public void Load()
        {
            LoadUserGroups();
            var graphProjects = GetGraphProjects();
            IDictionary<long, PlaybackLog> playbackLogs = GetPlaybackLogs(graphProjects);
            var executions = CreateGraphProjectExecutions(graphProjects, playbackLogs);

            AddExecutionsToCache(executions);
            _healthChecker.MarkAsHealth();
        }

        private void LoadUserGroups()
        {
            // The list is discarded. The call only queries every user group, ahead of the
            // per-group Find calls made while building the entries.
            _userGroupRepository.Store.ToList();
        }

        private IEnumerable<GraphProjectActivity> GetGraphProjects()
        {
            // Eager-loads each header and its user-group permissions, which GetGraphProjectInfo
            // and GetUserGroupIds read.
            return _graphProjectRepository.Store
                .Include(x => x.ActivityHeader)
                .Include(x => x.ActivityHeader.UserGroupPermissions)
                .ToList();
        }

        private IDictionary<long, PlaybackLog> GetPlaybackLogs(IEnumerable<GraphProjectActivity> graphProjects)
        {
            // The ids are copied into an array so that Contains in the query below can be matched
            // against a fixed set. If there are no projects, the result is an empty dictionary.
            long[] graphProjectIds = graphProjects.Select(x => x.Id).ToArray();
            var playbackLogsForGraphProjects = _playbackLogRepository.Store
                .Where(x => graphProjectIds.Contains(x.ActivityId))
                .Where(x => x.Result == Domain.Playback.ValueObjects.PlaybackLogResultFlag.Failed || x.Result == Domain.Playback.ValueObjects.PlaybackLogResultFlag.Success);
            LoadPlaybackLogStatus(playbackLogsForGraphProjects);
            // Keeps the run with the latest StartedAt for each project. For example, runs started
            // at 10:00 and 11:00 leave the 11:00 one. ToList runs the grouping before
            // ToDictionary, and each project has one entry, so the keys cannot collide.
            // StartedAt is read from the loaded status, so the grouping runs in memory.
            return playbackLogsForGraphProjects.AsEnumerable().GroupBy(x => x.ActivityId)
                                               .Select(x => x.OrderByDescending(y => y.StartedAt).FirstOrDefault())
                                               .ToList()
                                               .ToDictionary(x => x.ActivityId);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the same project id appears twice in
        /// graphProjects.
        /// </summary>
        private Dictionary<long, GraphProjectExecution> CreateGraphProjectExecutions(IEnumerable<GraphProjectActivity> graphProjects, IDictionary<long, PlaybackLog> playbackLogs)
        {
            var graphProjectExecutions = new Dictionary<long, GraphProjectExecution>();

            foreach (var graphProject in graphProjects)
            {
                GraphProjectExecution graphProjectExecution = CreateExecution(graphProject, playbackLogs);
                graphProjectExecutions.Add(graphProject.Id, graphProjectExecution);
            }

            return graphProjectExecutions;
        }

        private void AddExecutionsToCache(IDictionary<long, GraphProjectExecution> executions)
        {
            // NeverRemove keeps the entry from being evicted under memory pressure. No expiration
            // is set, so the entry stays until another Set replaces it.
            MemoryCacheEntryOptions cacheEntryOptions = new MemoryCacheEntryOptions().SetPriority(CacheItemPriority.NeverRemove);
            _memoryCache.Set(CacheKey, executions, cacheEntryOptions);
        }

        /// <summary>
        /// A project whose id has a selected log becomes an executed entry. Any other project
        /// becomes a not-executed entry with no run data.
        /// </summary>
        private GraphProjectExecution CreateExecution(GraphProjectActivity graphProject, IDictionary<long, PlaybackLog> playbackLogs)
        {
            if (playbackLogs.TryGetValue(graphProject.Id, out PlaybackLog playbackLog))
            {
                return CreateExecution(graphProject, playbackLog);
            }
            else
            {
                return CreateExecution(graphProject);
            }
        }

        private GraphProjectExecution CreateExecution(GraphProjectActivity graphProject)
        {
            (long graphProjectId, string graphProjectName, string graphProjectVersion, IEnumerable<long> userGroupIds) = GetGraphProjectInfo(graphProject);
            return new NotExecutedGraphProject
            (
                graphProjectId,
                graphProjectName,
                graphProjectVersion,
                userGroupIds
            );
        }

        /// <summary>
        /// Expects a finished log: FinishedAt.Value throws InvalidOperationException when
        /// FinishedAt is null.
        /// </summary>
        private GraphProjectExecution CreateExecution(GraphProjectActivity graphProject, PlaybackLog playbackLog)
        {
            (long graphProjectId, string graphProjectName, string graphProjectVersion, IEnumerable<long> userGroupIds) = GetGraphProjectInfo(graphProject);
            return new ExecutedGraphProject
            (
                graphProjectId,
                graphProjectName,
                graphProjectVersion,
                userGroupIds,
                playbackLog.Id,
                playbackLog.FinishedAt.Value,
                playbackLog.Result
            );
        }

        /// <summary>
        /// Loads the header and its groups and permissions through the repositories before reading
        /// them, so projects fetched with Find, without the Include calls, get them as well.
        /// </summary>
        private (long graphProjectId, string graphProjectName, string graphProjectVersion, IEnumerable<long> userGroupIds) GetGraphProjectInfo(GraphProjectActivity graphProject)
        {
            _graphProjectRepository.LoadHeader(graphProject);

            _activityHeaderRepository.LoadUserGroupsAndUserGroupPermissionsFromHeader(graphProject.ActivityHeader);

            long graphProjectId = graphProject.Id;
            string graphProjectName = graphProject.ActivityHeader.DisplayName;
            string graphProjectVersion = graphProject.Version;
            IEnumerable<long> userGroupIds = GetUserGroupIds(graphProject);
            return (graphProjectId, graphProjectName, graphProjectVersion, userGroupIds);
        }

        private IEnumerable<long> GetUserGroupIds(GraphProjectActivity graphProject)
        {
            // Distinct removes ancestors shared by several permissions. For example, permissions
            // on groups 5 and 6, both children of group 2, give 5, 2, 6, 2, which becomes 5, 2, 6.
            return GetUserGroupIds(graphProject.ActivityHeader.UserGroupPermissions).Distinct();
        }

        private IEnumerable<long> GetUserGroupIds(ICollection<Domain.Activities.Entities.ActivityUserGroupPermissions> userGroupPermissions)
        {
            List<long> userGroupIds = new List<long>();

            foreach (Domain.Activities.Entities.ActivityUserGroupPermissions userGroupPermissionsSetting in userGroupPermissions)
            {
                _activityHeaderRepository.LoadUserGroupPermissions(userGroupPermissionsSetting.ActivityHeader);
                userGroupIds.AddRange(GetUserGroupIdAndParentIds(userGroupPermissionsSetting.UserGroupId));
            }

            return userGroupIds;
        }

        /// <summary>
        /// Walks up the ParentId chain by recursion. Group 7 with parent 3, whose parent 1 has no
        /// parent, yields 7, 3, 1. The group is used without a null check, so every id passed in
        /// must exist in the repository.
        /// </summary>
        private IEnumerable<long> GetUserGroupIdAndParentIds(long userGroupId)
        {
            var userGroup = _userGroupRepository.Find(userGroupId);
            var userGroupIds = new List<long>() { userGroupId };

            if (userGroup.ParentId.HasValue)
            {
                userGroupIds.AddRange(GetUserGroupIdAndParentIds(userGroup.ParentId.Value));
            }

            return userGroupIds;
        }

        /// <summary>
        /// Ignores logs whose activity id is not in the cache, which covers non-graph activities
        /// and any call made before Load, and ignores logs that are not completed.
        /// </summary>
        public void CreateOrUpdateGraphProjectExecution(PlaybackLog playbackLog)
        {
            if (IsNotAGraphProject(playbackLog.ActivityId) || StatusIsNotCompleted(playbackLog))
            {
                return;
            }

            // Loading from the repository and building the entry both happen outside the lock, so
            // only the dictionary swap is serialized.
            var graphProject = _graphProjectRepository.Find(playbackLog.ActivityId);
            var execution = CreateExecution(graphProject, playbackLog);

            lock (_executionsLock)
            {
                // Copies the cached dictionary and stores the copy as a new instance. Code still
                // enumerating the old instance never sees it change.
                var executions = new Dictionary<long, GraphProjectExecution>(GetExecutions());
                executions[graphProject.Id] = execution;

                AddExecutionsToCache(executions);
            }
        }

        /// <summary>
        /// On a cache miss this returns a fresh empty dictionary without storing it. Callers that
        /// mutate it and then call AddExecutionsToCache store it.
        /// </summary>
        private IDictionary<long, GraphProjectExecution> GetExecutions()
        {
            IDictionary<long, GraphProjectExecution> executions = _memoryCache.Get<IDictionary<long, GraphProjectExecution>>(CacheKey);

            return executions ?? new Dictionary<long, GraphProjectExecution>();
        }

        /// <summary>
        /// "Not a graph project" here means the id is absent from the cache, so before Load every
        /// id counts as one.
        /// </summary>
        private bool IsNotAGraphProject(long id)
        {
            var executions = GetExecutions();
            return !executions.ContainsKey(id);
        }

        private bool StatusIsNotCompleted(PlaybackLog playbackLog)
        {
            return !playbackLog.IsCompleted();
        }

        /// <summary>
        /// The filter is lazy. It runs when the result is enumerated, over the dictionary instance
        /// fetched here.
        /// </summary>
        public IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(string version)
        {
            var executions = GetExecutions().Values;
            return executions.Where(x => x.Version == version);
        }

        /// <summary>
        /// An entry matches when any of its user-group ids, ancestors included, is in groupIdIn. An
        /// empty groupIdIn matches nothing.
        /// </summary>
        public IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(string version, IEnumerable<long> groupIdIn)
        {
            var exceucations = GetExecutions().Values;
            return exceucations.Where(x => x.Version == version)
                               .Where(x => x.UserGroupIds.Intersect(groupIdIn).Any());
        }

        /// <summary>
        /// A null, empty or whitespace name skips the name filter, and a null or empty status list
        /// skips the status filter. The name test is a case-insensitive substring match, so
        /// "Checkout" matches "checkout-api".
        /// </summary>
        public IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(string version, IEnumerable<long> groupIdIn, string graphProjectName, IEnumerable<GraphProjectExecutionResultFlag> resultStatusIn)
        {
            var exceucations = GetLastGraphProjectExecutions(version, groupIdIn);
            if (!string.IsNullOrWhiteSpace(graphProjectName))
            {
                exceucations = exceucations.Where(x => x.GraphProjectName.ToLower().Contains(graphProjectName.ToLower()));
            }
            if (resultStatusIn != null && resultStatusIn.Any())
            {
                exceucations = exceucations.Where(x => CanAddGraphProjectExecutionByStatus(x, resultStatusIn));
            }

            return exceucations;
        }

        private static bool CanAddGraphProjectExecutionByStatus(GraphProjectExecution graphProjectExecution, IEnumerable<GraphProjectExecutionResultFlag> resultStatusIn)
        {
            GraphProjectExecutionResultFlag status = GetGraphProjectStatusFromGraphProjectExecution(graphProjectExecution);
            return resultStatusIn.Contains(status);
        }

        /// <summary>
        /// An executed entry with a Success log maps to Success, and an executed entry with any
        /// other result maps to Failed. Every not-executed entry maps to NotExecuted.
        /// </summary>
        private static GraphProjectExecutionResultFlag GetGraphProjectStatusFromGraphProjectExecution(GraphProjectExecution graphProjectExecution)
        {
            if (graphProjectExecution is ExecutedGraphProject executedGraphProject)
            {
                if (executedGraphProject.PlaybackLogResult == Domain.Playback.ValueObjects.PlaybackLogResultFlag.Success)
                {
                    return GraphProjectExecutionResultFlag.Success;
                }
                return GraphProjectExecutionResultFlag.Failed;
            }
            return GraphProjectExecutionResultFlag.NotExecuted;
        }

        /// <summary>
        /// Dictionary.Add throws if the id is already cached. The cached dictionary is changed in
        /// place and then set again. After a cache miss, the fresh dictionary becomes the stored
        /// one.
        /// </summary>
        public void AddGraphProjectIdToMemoryCache(long id)
        {
            var graphProject = _graphProjectRepository.Find(id);
            var execution = CreateExecution(graphProject);

            var executions = GetExecutions();

            executions.Add(graphProject.Id, execution);
            AddExecutionsToCache(executions);
        }

        /// <summary>
        /// Removing an id that is not present changes nothing, but the dictionary is still set
        /// again.
        /// </summary>
        public void RemoveGraphProjectFromMemoryCache(long id)
        {
            var executions = GetExecutions();
            executions.Remove(id);

            AddExecutionsToCache(executions);
        }

        /// <summary>
        /// Rebuilds the entry from the current project data. For an executed entry it reloads the
        /// same playback log by its stored id, so name, version and group changes are picked up
        /// while the run result stays.
        /// </summary>
        public void UpdateGraphProjectInfoInMemoryCache(long id)
        {
            if (IsNotAGraphProject(id))
            {
                return;
            }

            var executions = GetExecutions();
            GraphProjectExecution execution = executions[id];

            var graphProject = _graphProjectRepository.Find(execution.GraphProjectId);
            if (execution is ExecutedGraphProject executedGraphProject)
            {
                var playbackLog = _playbackLogRepository.Find(executedGraphProject.PlaybackLogId);
                execution = CreateExecution(graphProject, playbackLog);
            }
            else
            {
                execution = CreateExecution(graphProject);
            }

            executions[graphProject.Id] = execution;
            AddExecutionsToCache(executions);
        }

        /// <summary>
        /// Enumerating the query runs it against the store, and each returned log then has its
        /// status loaded.
        /// </summary>
        private void LoadPlaybackLogStatus(IEnumerable<PlaybackLog> playbackLogs)
        {
            foreach (var playbackLog in playbackLogs)
            {
                _playbackLogRepository.LoadPlaybackLogStatus(playbackLog);
            }
        }

        /// <summary>
        /// Throws ValidationException until Load has marked the health checker. Ids that are not in
        /// the cache are skipped, and results follow the dictionary's order, not the order of
        /// graphProjectsIds.
        /// </summary>
        public IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(IEnumerable<long> graphProjectsIds)
        {
            if (!_healthChecker.IsLoaded())
            {
                throw new ValidationException("As execuções ainda não estão carregadas.");
            }

            return GetExecutions().Where(e => graphProjectsIds.Contains(e.Key)).Select(x => x.Value);
        }
    }
}
