/*
 * Holds one graph project's id, name and version with its test case and latest playback log, so
 * the project can be exported into a report.
 */
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Domain.Reports.Dtos
{
    public class GraphProjectExportDto
    {
        public long GraphProjectId { get; set; }
        public string GraphProjectName { get; set; }
        public string GraphProjectVersion { get; set; }
        public long? LastPlaybackLogId { get; set; }
        public PlaybackLog LastPlaybackLog { get; set; }
        public TestCase TestCase { get; set; }
        /// <summary>
        /// This is true whenever a last playback log id is set, even if the LastPlaybackLog object
        /// itself was not loaded.
        /// </summary>
        public bool WasExecuted => LastPlaybackLogId.HasValue;
    }
}
