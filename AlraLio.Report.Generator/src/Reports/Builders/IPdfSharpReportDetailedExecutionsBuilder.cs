/*
 * Contract for the detailed-executions part of a MigraDoc document: Prepare takes the document and
 * a playback log URL template, and AddExecution adds one execution at a time.
 */
using MigraDocCore.DocumentObjectModel;
using AlraLio.Report.Generator.Reports.Dtos;

namespace AlraLio.Report.Generator.Reports.Builders
{
    public interface IPdfSharpReportDetailedExecutionsBuilder
    {
        void Prepare(Document document, string playbackLogUrlTemplate);
        void AddExecution(ReportGraphProjectExecutionDto reportGraphProjectExecution);
    }
}
