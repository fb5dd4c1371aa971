/*
 * One scenario's entry in the report: name, version, optional latest run and test case; the two
 * flags let builders branch on whether those are present.
 */
namespace AlraLio.Report.Generator.Reports.Dtos
{
    public class ReportGraphProjectExecutionDto
    {
        public string GraphProjectName { get; set; }
        public string GraphProjectVersion { get; set; }
        public ReportGraphProjectExecutionPlaybackLogDto? LastPlaybackLog { get; set; }
        public ReportGraphProjectExecutionTestCaseDto? TestCase { get; set; }

        public bool WasExecuted => LastPlaybackLog is not null;
        public bool HasTestCase => TestCase is not null;
    }
}
