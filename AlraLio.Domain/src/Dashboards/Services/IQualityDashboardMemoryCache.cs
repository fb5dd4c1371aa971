/*
 * In-memory cache of the latest graph project executions for the quality dashboard. Load fills the
 * cache. A playback log, or adding, updating or removing a graph project by id, keeps it current.
 * The read overloads return the latest executions by version, optionally narrowed by groups,
 * project name and result flags, or chosen by project ids.
 */
using AlraLio.Domain.Dashboards.ValueObjects;
using AlraLio.Domain.Playback.Entities;
using System.Collections.Generic;

namespace AlraLio.Domain.Dashboards.Services
{
    public interface IQualityDashboardMemoryCache
    {
        void Load();
        void CreateOrUpdateGraphProjectExecution(PlaybackLog playbackLog);
        void AddGraphProjectIdToMemoryCache(long id);
        void UpdateGraphProjectInfoInMemoryCache(long id);
        void RemoveGraphProjectFromMemoryCache(long id);
        IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(string version);
        IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(string version, IEnumerable<long> groupIdIn);
        IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(string version, IEnumerable<long> groupIdIn, string graphProjectName, IEnumerable<GraphProjectExecutionResultFlag> resultStatusIn);
        IEnumerable<GraphProjectExecution> GetLastGraphProjectExecutions(IEnumerable<long> graphProjectsIds);
    }
}
