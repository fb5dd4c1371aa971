/*
 * Property bag for one code coverage run: retry counters, request count, user names, status text,
 * server and execution ids, and an optional playback log id.
 */
namespace AlraLio.Common.Contracts.Dtos
{
    public class CodeCoverageExecutionDto
    {
        public int Id { get; set; }
        public int TryTimes { get; set; }
        public int MaxTries { get; set; }
        public int ExecutionRequests { get; set; }
        public string RequestedCollectionUserName { get; set; }
        public string CollectedByUserName { get; set; }
        public bool IsManualCollection { get; set; }
        public string Status { get; set; }
        public string ExecutionServerName { get; set; }
        public string ExecutionId { get; set; }
        public int? PlaybackLogId { get; set; }
        public int ManualStatusHistoryCount { get; set; }
    }
}
