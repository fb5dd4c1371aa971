/*
 * Result category of a graph project execution, used as a filter by the dashboard queries.
 */
namespace AlraLio.Domain.Dashboards.ValueObjects
{
    public enum GraphProjectExecutionResultFlag
    {
        Success,
        Failed,
        NotExecuted

    }
}
