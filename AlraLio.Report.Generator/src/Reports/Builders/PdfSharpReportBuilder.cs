/*
 * Assembles the PDF report by running two section builders over one shared MigraDoc document.
 * Prepare must run first: it validates its inputs, gives the first section to the header builder
 * and the whole document to the detailed-executions builder. Each project passed to
 * AddGraphProject goes to both builders and into a local list, whose count OnFetchFinished hands
 * to the header builder. Save then renders the accumulated document to PDF at the given path.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;
using AlraLio.Report.Generator.Reports.Dtos;

namespace AlraLio.Report.Generator.Reports.Builders
{
    public class PdfSharpReportBuilder : IReportBuilder
    {
        private readonly IPdfSharpReportHeaderBuilder _headerBuilder;
        private readonly IPdfSharpReportDetailedExecutionsBuilder _detailedExecutionsBuilder;
        private Document _document;
        private DateTime _reportDate;
        private List<ReportGraphProjectExecutionDto> _graphProjectsExecutions;

        public PdfSharpReportBuilder(IPdfSharpReportHeaderBuilder headerBuilder, IPdfSharpReportDetailedExecutionsBuilder detailedExecutionsBuilder)
        {
            _headerBuilder = headerBuilder ?? throw new ArgumentNullException(nameof(headerBuilder));
            _detailedExecutionsBuilder = detailedExecutionsBuilder ?? throw new ArgumentNullException(nameof(detailedExecutionsBuilder));
            _graphProjectsExecutions = new List<ReportGraphProjectExecutionDto>();
            // The document and report date are fixed once at construction, so every section goes
            // into one document and the header shows a single timestamp.
            SetupDocument();
        }

        private void SetupDocument()
        {
            _document = new Document();
            var timeZone = TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");
            _reportDate = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
        }

        public void Prepare(string playbackLogUrlTemplate, string reportFilePath, string requestedByUserDisplayName, string filtersDisplayName)
        {
            if (string.IsNullOrWhiteSpace(playbackLogUrlTemplate))
                throw new InvalidOperationException("Template de rotas de log inválido.");

            if (string.IsNullOrWhiteSpace(reportFilePath))
                throw new InvalidProgramException("Caminho do arquivo exportado inválido.");

            if (string.IsNullOrWhiteSpace(requestedByUserDisplayName))
                throw new ArgumentNullException("Nome do usuário solicitante inválido.");

            if (string.IsNullOrWhiteSpace(filtersDisplayName))
                throw new ArgumentNullException("Filtros de pesquisa inválidos.");

            // The header section is added before any execution section, so it stays first in the
            // rendered PDF.
            _headerBuilder.Prepare(_document.AddSection(), _reportDate, requestedByUserDisplayName, filtersDisplayName);
            _detailedExecutionsBuilder.Prepare(_document, playbackLogUrlTemplate);
        }

        public void AddGraphProject(ReportGraphProjectExecutionDto graphProject)
        {
            _graphProjectsExecutions.Add(graphProject);
            _headerBuilder.AddExecution(graphProject);
            _detailedExecutionsBuilder.AddExecution(graphProject);
        }

        public void Save(string reportFilePath)
        {
            var renderer = new PdfDocumentRenderer { Document = _document };

            // Layout and rendering happen only here, so Save must follow every AddGraphProject
            // call.
            renderer.RenderDocument();
            renderer.Save(reportFilePath);
        }

        /// <summary>
        /// Called after all batches, so the header builder receives the final number of scenarios
        /// added.
        /// </summary>
        public void OnFetchFinished()
        {
            _headerBuilder.OnFetchFinished(_graphProjectsExecutions.Count);
        }
    }
}
