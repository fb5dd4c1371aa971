/*
 * Contract for the report header: Prepare fills a section with the date, requester and filters,
 * AddExecution adds summary rows, and OnFetchFinished receives the final project count.
 */
using MigraDocCore.DocumentObjectModel;
using AlraLio.Report.Generator.Reports.Dtos;

namespace AlraLio.Report.Generator.Reports.Builders
{
    public interface IPdfSharpReportHeaderBuilder
    {
        void Prepare(
            Section headerSection,
            DateTime reportDate,
            string requestedByUserDisplayName,
            string filtersDisplayName);

        void AddExecution(ReportGraphProjectExecutionDto reportGraphProjectExecution);
        void OnFetchFinished(int projectsCount);
    }
}
