/*
 * Drives one report export from start to finish. It prepares the batch iterator with the requested
 * ids and the builder with the report parameters, then fetches each batch and feeds every returned
 * scenario to the builder. Finally it completes the fetch and saves the PDF, running strictly in
 * that order, one batch request at a time.
 */
using AlraLio.Domain.Reports.Parameters;
using AlraLio.Report.Generator.Reports.Builders;
using AlraLio.Report.Generator.Reports.Fetchers;
using AlraLio.Report.Generator.Reports.Iterators;

namespace AlraLio.Report.Generator.Reports.Exporters
{
    public class ReportExporterService : IReportExporterService
    {
        private readonly ReportGeneratorParameters _parameters;
        private readonly IReportGraphProjectBatchIterator _iterator;
        private readonly IHostApiFetcher _apiFetcher;
        private readonly IReportBuilder _reportBuilder;

        public ReportExporterService(
            ReportGeneratorParameters parameters,
            IReportGraphProjectBatchIterator iterator,
            IHostApiFetcher apiFetcher,
            IReportBuilder reportBuilder)
        {
            _parameters = parameters ?? throw new ArgumentNullException(nameof(parameters));
            _iterator = iterator ?? throw new ArgumentNullException(nameof(iterator));
            _apiFetcher = apiFetcher ?? throw new ArgumentNullException(nameof(apiFetcher));
            _reportBuilder = reportBuilder ?? throw new ArgumentNullException(nameof(reportBuilder));
        }

        public async Task Run()
        {
            // Both Prepare calls validate their input and throw before any request is sent, for
            // example when no ids are given.
            _iterator.Prepare(_parameters.GraphProjectsIds);
            _reportBuilder.Prepare(_parameters.PlaybackLogUrlTemplate, _parameters.ReportFilePath, _parameters.RequestByUserDisplayName, _parameters.FiltersDisplayName);

            while (_iterator.MoveNext())
            {
                var projects = await _apiFetcher.GetGraphProjectsExecutionsFromIds(_iterator.Current);

                foreach (var project in projects)
                    _reportBuilder.AddGraphProject(project);
            }

            // OnFetchFinished comes after the last batch so the header receives the final count;
            // Save comes last because rendering needs every section in place.
            _reportBuilder.OnFetchFinished();
            _reportBuilder.Save(_parameters.ReportFilePath);
        }
    }
}
