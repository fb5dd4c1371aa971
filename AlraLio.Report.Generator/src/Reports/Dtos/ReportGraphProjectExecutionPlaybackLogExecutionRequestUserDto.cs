/*
 * Display name of the user who requested a run.
 */
namespace AlraLio.Report.Generator.Reports.Dtos
{
    public class ReportGraphProjectExecutionPlaybackLogExecutionRequestUserDto
    {
        public string DisplayName { get; set; }
    }
}
