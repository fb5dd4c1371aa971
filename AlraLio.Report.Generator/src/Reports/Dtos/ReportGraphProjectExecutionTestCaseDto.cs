/*
 * Name and description printed under a run when a test case exists.
 */
namespace AlraLio.Report.Generator.Reports.Dtos
{
    public class ReportGraphProjectExecutionTestCaseDto
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
