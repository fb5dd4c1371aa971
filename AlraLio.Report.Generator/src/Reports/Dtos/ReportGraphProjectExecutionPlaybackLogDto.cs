/*
 * One node of a run's step tree, filled from the GraphQL response. The root supplies the header
 * details, and Children nests this same type for each sub-step, down to the depth the query
 * requests.
 */
namespace AlraLio.Report.Generator.Reports.Dtos
{
    public class ReportGraphProjectExecutionPlaybackLogDto
    {
        public long Id { get; set; }
        public string? ServerName { get; set; }
        public ReportGraphProjectExecutionPlaybackLogActivityDto? Activity { get; set; }
        public ReportGraphProjectExecutionPlaybackLogExecutionRequestDto? ExecutionRequest { get; set; }
        public DateTime StartedAt { get; set; }
        public DateTime? FinishedAt { get; set; }
        public IEnumerable<ReportGraphProjectExecutionPlaybackLogDto>? Children { get; set; }
        public ReportPlaybackLogResultFlag Result { get; set; }
    }
}
