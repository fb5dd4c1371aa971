/*
 * Step name shown in the Passo column of the execution table.
 */
namespace AlraLio.Report.Generator.Reports.Dtos
{
    public class ReportGraphProjectExecutionPlaybackLogActivityDto
    {
        public string DisplayName { get; set; }
    }
}
