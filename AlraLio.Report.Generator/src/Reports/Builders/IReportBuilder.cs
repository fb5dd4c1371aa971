/*
 * Contract for the whole report: Prepare takes the output path and display names, AddGraphProject
 * adds each project, OnFetchFinished marks the end of fetching, and Save writes the file.
 */
using AlraLio.Report.Generator.Reports.Dtos;

namespace AlraLio.Report.Generator.Reports.Builders
{
    public interface IReportBuilder
    {
        void Prepare(
            string playbackLogUrlTemplate,
            string reportFilePath,
            string requestedByUserDisplayName,
            string filtersDisplayName);

        void AddGraphProject(ReportGraphProjectExecutionDto graphProject);
        void Save(string fileName);
        void OnFetchFinished();
    }
}
