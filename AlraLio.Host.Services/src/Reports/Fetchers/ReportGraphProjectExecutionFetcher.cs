/*
 * Builds export rows for a set of graph projects, pairing each project's name, version and test
 * case with the playback log tree of its last execution. Last executions come from the quality
 * dashboard memory cache. The projects and the logs behind executed cache entries are each fetched
 * in one batched no-tracking query. Per id, the cached log's root is then loaded and its children
 * walked one query per node.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Dashboards.Services;
using AlraLio.Domain.Dashboards.ValueObjects;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Reports.Dtos;

namespace AlraLio.Host.Services.Reports.Fetchers
{
    public class ReportGraphProjectExecutionFetcher : IReportGraphProjectExecutionFetcher
    {
        private readonly IQualityDashboardMemoryCache _qualityDashboardMemoryCache;
        private readonly IRepository<GraphProjectActivity> _graphProjectRepository;
        private readonly IRepository<PlaybackLog> _playbackLogRepository;

        public ReportGraphProjectExecutionFetcher(IQualityDashboardMemoryCache qualityDashboardMemoryCache,
                                                  IRepository<GraphProjectActivity> graphProjectRepository,
                                                  IRepository<PlaybackLog> playbackLogRepository)
        {
            _qualityDashboardMemoryCache = qualityDashboardMemoryCache ?? throw new ArgumentNullException(nameof(qualityDashboardMemoryCache));
            _graphProjectRepository = graphProjectRepository ?? throw new ArgumentNullException(nameof(graphProjectRepository));
            _playbackLogRepository = playbackLogRepository ?? throw new ArgumentNullException(nameof(playbackLogRepository));
        }

        /// <summary>
        /// Rows follow the order of the input ids, and a repeated id gives a repeated row. The id
        /// sequence is enumerated several times, so a lazy sequence would be re-evaluated each
        /// time. Example: ids [3, 7] where only 3 has an executed cache entry give a row for 3 with
        /// its log tree and a row for 7 whose LastPlaybackLogId and LastPlaybackLog are null.
        /// </summary>
        public async Task<IEnumerable<GraphProjectExportDto>> FetchFromGraphProjectsIds(IEnumerable<long> graphProjectsIds)
        {
            var exportedGraphProjects = new List<GraphProjectExportDto>();

            var cachedExecutions = _qualityDashboardMemoryCache.GetLastGraphProjectExecutions(graphProjectsIds);
            var graphProjects = await GetGraphProjects(graphProjectsIds);
            var cachedExecutionsPlaybackLogs = GetPlaybackLogsFromCachedExecutions(cachedExecutions);

            foreach (var graphProjectId in graphProjectsIds)
            {
                var playbackLog = GetLastPlaybackLog(cachedExecutions, cachedExecutionsPlaybackLogs, graphProjectId);
                // GetGraphProject uses First, so an id with no matching project in the database
                // throws InvalidOperationException here.
                var graphProject = GetGraphProject(graphProjects, graphProjectId);

                var exportedGraphProject = new GraphProjectExportDto()
                {
                    GraphProjectId = graphProjectId,
                    GraphProjectName = graphProject.ActivityHeader.DisplayName,
                    GraphProjectVersion = graphProject.Version,
                    LastPlaybackLogId = playbackLog?.Id,
                    LastPlaybackLog = playbackLog,
                    TestCase = graphProject.ActivityHeader.TestCase
                };

                exportedGraphProjects.Add(exportedGraphProject);
            }

            return exportedGraphProjects;
        }

        private Task<List<GraphProjectActivity>> GetGraphProjects(IEnumerable<long> graphProjectsIds)
        {
            return _graphProjectRepository.Store.AsNoTracking()
                                                .Include(x => x.ActivityHeader)
                                                    .ThenInclude(x => x.TestCase)
                                                .Where(x => graphProjectsIds.Contains(x.Id))
                                                .ToListAsync();
        }

        private IEnumerable<PlaybackLog> GetPlaybackLogsFromCachedExecutions(IEnumerable<GraphProjectExecution> cachedExecutions)
        {
            // Only ExecutedGraphProject entries carry a playback log id; other cache entry kinds
            // are skipped and their rows get no log.
            var executedCachedExecutionsPlaybackLogsIds = cachedExecutions.Where(x => x is ExecutedGraphProject)
                                                                          .Select(x => x as ExecutedGraphProject)
                                                                          .Select(x => x.PlaybackLogId);

            // These logs are read only to find each entry's RootId; the tree itself is loaded
            // separately.
            var playbackLogs = _playbackLogRepository.Store.AsNoTracking().Where(x => executedCachedExecutionsPlaybackLogsIds.Contains(x.Id)).ToList();

            return playbackLogs;
        }

        private PlaybackLog GetLastPlaybackLog(IEnumerable<GraphProjectExecution> cachedExecutions,
                                               IEnumerable<PlaybackLog> cachedExecutionsPlaybackLogs,
                                               long graphProjectId)
        {
            PlaybackLog lastPlaybackLog = null;

            //Get cached execution from given graph project id
            var cachedExecution = GetCachedExecution(cachedExecutions, graphProjectId);

            if (cachedExecution != null)
            {
                //If was executed, get playback logs
                if (cachedExecution is ExecutedGraphProject executedGraphProject)
                {
                    // The cached log may sit inside a tree, so its RootId is used to load the
                    // whole tree from the top. First throws if the batch query did not return the
                    // cached log id.
                    var playbackLogTreeRootId = GetRootPlaybackLogId(cachedExecutionsPlaybackLogs, executedGraphProject);

                    lastPlaybackLog = _playbackLogRepository.Find(playbackLogTreeRootId);
                    LoadPlaybackRecursively(lastPlaybackLog);
                }
            }

            return lastPlaybackLog;
        }

        /// <summary>
        /// Takes the first cache entry for the id, or null when the cache holds none, which leaves
        /// the row without a log.
        /// </summary>
        private static GraphProjectExecution GetCachedExecution(IEnumerable<GraphProjectExecution> cachedExecutions, long graphProjectId) => cachedExecutions.FirstOrDefault(e => e.GraphProjectId == graphProjectId);

        private static long GetRootPlaybackLogId(IEnumerable<PlaybackLog> cachedExecutionsPlaybackLogs, ExecutedGraphProject executedGraphProject) => cachedExecutionsPlaybackLogs.First(x => x.Id == executedGraphProject.PlaybackLogId).RootId;

        private void LoadPlaybackRecursively(PlaybackLog currentPlayback)
        {
            // Load() materializes the row with its children, activity header and request user into
            // the change tracker without returning them. The loop then reads Children from
            // currentPlayback, so it depends on that object being the tracked instance EF Core
            // fixes up. IgnoreQueryFilters lets rows hidden by global filters load too. One query
            // runs per node, so a tree of 20 logs costs 20 round trips.
            _playbackLogRepository.Store.IgnoreQueryFilters()
                                .Include(x => x.Children)
                                .Include(x => x.Activity)
                                .ThenInclude(x => x.ActivityHeader)
                                .Include(x => x.ExecutionRequest)
                                .ThenInclude(x => x.User)
                                .Where(x => x.Id == currentPlayback.Id)
                                .Load();

            // Recursion is depth-first over each child; an empty Children collection ends the
            // branch.
            foreach (var childPlayback in currentPlayback.Children)
            {
                LoadPlaybackRecursively(childPlayback);
            }

        }

        private static GraphProjectActivity GetGraphProject(List<GraphProjectActivity> graphProjects, long graphProjectId) => graphProjects.First(x => x.Id == graphProjectId);

    }
}
