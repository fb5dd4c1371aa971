/*
 * Who launched the run; its User's name fills the Executado por line.
 */
namespace AlraLio.Report.Generator.Reports.Dtos
{
    public class ReportGraphProjectExecutionPlaybackLogExecutionRequestDto
    {
        public ReportGraphProjectExecutionPlaybackLogExecutionRequestUserDto? User { get; set; }
    }
}
