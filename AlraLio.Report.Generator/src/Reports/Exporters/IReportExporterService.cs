/*
 * Contract for the service that runs the whole report export asynchronously.
 */
namespace AlraLio.Report.Generator.Reports.Exporters
{
    public interface IReportExporterService
    {
        Task Run();
    }
}
