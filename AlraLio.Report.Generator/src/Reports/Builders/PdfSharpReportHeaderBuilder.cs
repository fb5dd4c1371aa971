/*
 * Builds the header section of a MigraDoc PDF report: a logo and title layout table, the filters
 * used, a legend of column labels and status icons, and a summary table with one row per graph
 * project execution. Prepare must run first. It stores the section and date and creates
 * _headerSummaryParagraph and _headerExecutionsTable, which AddExecution and OnFetchFinished
 * append to later. Each AddExecution adds a name, a status icon and a finish date. OnFetchFinished
 * then adds the project count and the generation time under the title. Images come from the
 * injected asset manager, and status icons are chosen by the base class.
 */
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel;
using AlraLio.Report.Generator.IO;
using AlraLio.Report.Generator.Reports.Dtos;
using AlraLio.Report.Generator.Extensions;

namespace AlraLio.Report.Generator.Reports.Builders
{
    public class PdfSharpReportHeaderBuilder : PdfSharpReportSectionBuilder, IPdfSharpReportHeaderBuilder
    {
        /// <summary>
        /// Column positions in the summary table. They must match the order of the columns added in
        /// AddTableColumns and of the header cells in AddTableHeader.
        /// </summary>
        public const int TABLE_GRAPH_PROJECT_NAME_COLUMN_INDEX = 0;
        public const int TABLE_PLAYBACK_LOG_STATUS_COLUMN_INDEX = 1;
        public const int TABLE_PLAYBACK_LOG_FINISHED_AT_DATE_COLUMN_INDEX = 2;

        /// <summary>
        /// Set by Prepare. Without it, the table and paragraph fields below stay null, and
        /// AddExecution and OnFetchFinished fail.
        /// </summary>
        private Section _headerSection;
        private DateTime _reportDate;
        private Table _headerExecutionsTable;
        /// <summary>
        /// Created in AddHeaderSummary during Prepare and appended to again in OnFetchFinished.
        /// That is how the project count, known only after fetching, appears beside the title.
        /// </summary>
        private Paragraph _headerSummaryParagraph;


        public PdfSharpReportHeaderBuilder(IAssetManager assetManager)
            : base(assetManager)
        {
        }

        #region IPdfSharpReportHeaderBuilder

        public void Prepare(
            Section headerSection,
            DateTime reportDate,
            string requestedByUserDisplayName,
            string filtersDisplayName)
        {
            // Only the section is checked; the display names go into paragraphs as given.
            if (headerSection is null)
            {
                throw new ArgumentNullException(nameof(headerSection));
            }

            _headerSection = headerSection;
            _reportDate = reportDate;

            // MigraDoc lays out section content in the order it is added, so the logo, filters and
            // legend must come before the summary title and table.
            AddHeader(requestedByUserDisplayName, filtersDisplayName);
            AddHeaderExecutions();
        }

        #endregion

        #region Add Header

        /// <summary>
        /// A single row of a two-column borderless table puts the logo beside the title. The
        /// filters and legend are then added to the section below it.
        /// </summary>
        private void AddHeader(string requestedByUserDisplayName, string filtersDisplayName)
        {
            var headerLayoutTable = GetHeaderLayoutTable();
            var headerLayoutTableRow = headerLayoutTable.AddRow();

            AddHeaderLogo(headerLayoutTableRow);
            AddHeaderSummary(headerLayoutTableRow, requestedByUserDisplayName);
            AddFiltersDisplayName(filtersDisplayName);
            AddCaptions();
        }

        /// <summary>
        /// Columns of 2 cm and 12.2 cm hold the logo and the summary. A border width of 0 hides the
        /// grid, so the table serves only as layout.
        /// </summary>
        private Table GetHeaderLayoutTable()
        {
            var headerLayoutTable = _headerSection.AddTable();
            headerLayoutTable.Borders.Width = 0;
            headerLayoutTable.Format.Alignment = ParagraphAlignment.Center;
            headerLayoutTable.AddColumn(Unit.FromCentimeter(2));
            headerLayoutTable.AddColumn(Unit.FromCentimeter(12.2));

            return headerLayoutTable;
        }

        private void AddHeaderLogo(Row row)
        {
            var alraLioLogoAsBase64 = _assetManager.GetAlraLioLogoAsBase64();

            // Cells[0] is the 2 cm column. The logo is sized to 40 by 40 points.
            var headerLayoutTableLogoParagraph = row.Cells[0].AddParagraph();
            var headerLayoutTableLogoImage = headerLayoutTableLogoParagraph.AddImage(alraLioLogoAsBase64);
            headerLayoutTableLogoImage.Left = ShapePosition.Left;
            headerLayoutTableLogoImage.Width = 40;
            headerLayoutTableLogoImage.Height = 40;
        }

        private void AddHeaderSummary(Row row, string requestedByUserDisplayName)
        {
            var headerLayoutTableSummaryCell = row.Cells[1];
            // Kept in a field so that OnFetchFinished can add more lines to this same paragraph
            // after all executions are in.
            _headerSummaryParagraph = headerLayoutTableSummaryCell.AddParagraph();
            _headerSummaryParagraph.Format.Alignment = ParagraphAlignment.Center;

            const string reportTitle = "Exportação de Logs do VALRELIN Automação de Testes";

            _headerSummaryParagraph.AddFormattedText(reportTitle, TextFormat.Bold).Size = 18;
            _headerSummaryParagraph.AddLineBreak();
            _headerSummaryParagraph.AddText($"Solicitado por: {requestedByUserDisplayName}");
        }

        /// <summary>
        /// Two leading line breaks add space below the layout table. The filters text is added as
        /// given, with no wrapping helper applied.
        /// </summary>
        private void AddFiltersDisplayName(string filtersDisplayName)
        {
            var filtersUsedParagraph = _headerSection.AddParagraph();
            filtersUsedParagraph.AddLineBreak();
            filtersUsedParagraph.AddLineBreak();
            filtersUsedParagraph.AddFormattedText("Filtros utilizados: ", TextFormat.Bold).Font.Size = 14;
            filtersUsedParagraph.AddLineBreak();
            filtersUsedParagraph.AddText(filtersDisplayName);
        }

        /// <summary>
        /// The local functions add, in order, a bold legend title, a text explanation of each
        /// column label, and a table pairing each status icon with its meaning.
        /// </summary>
        private void AddCaptions()
        {
            AddCaptionsTitle(_headerSection);
            AddHeaderTableCaptions();
            AddStatusesCaptions();

            // Declared static, so it takes the section as a parameter instead of reading the
            // field.
            static void AddCaptionsTitle(Section headerSection)
            {
                var captionsTitleParagraph = headerSection.AddParagraph();
                captionsTitleParagraph.AddLineBreak();
                captionsTitleParagraph.AddLineBreak();
                captionsTitleParagraph.AddFormattedText("Legenda: ", TextFormat.Bold).Font.Size = 14;
                captionsTitleParagraph.AddLineBreak();
                captionsTitleParagraph.AddLineBreak();
            }

            // Each label is bold and followed by its explanation, with blank lines between
            // entries. The third break at the end adds space above the status icon table.
            void AddHeaderTableCaptions()
            {
                var captionParagraph = _headerSection.AddParagraph();
                captionParagraph.AddFormattedText("Nome: ", TextFormat.Bold);
                captionParagraph.AddText("Indica o nome do projeto de teste.");
                captionParagraph.AddLineBreak();
                captionParagraph.AddLineBreak();

                captionParagraph.AddFormattedText("Status: ", TextFormat.Bold);
                captionParagraph.AddText("Indica o status de execução.");
                captionParagraph.AddLineBreak();
                captionParagraph.AddLineBreak();

                captionParagraph.AddFormattedText("Data finalização: ", TextFormat.Bold);
                captionParagraph.AddText("Indica a data e hora de finalização da execução do projeto de teste.");
                captionParagraph.AddLineBreak();
                captionParagraph.AddLineBreak();

                captionParagraph.AddFormattedText("Passo: ", TextFormat.Bold);
                captionParagraph.AddText("Indica o nome do passo que foi executado no projeto de teste.");
                captionParagraph.AddLineBreak();
                captionParagraph.AddLineBreak();

                captionParagraph.AddFormattedText("Ordem: ", TextFormat.Bold);
                captionParagraph.AddText("Indica a ordem de execução dos passos. Por exemplo, o valor '1' corresponde ao primeiro passo, enquanto '1.1' seria o primeiro passo filho a ser executado, e assim sucessivamente.");
                captionParagraph.AddLineBreak();
                captionParagraph.AddLineBreak();
                captionParagraph.AddLineBreak();
            }

            // A 2 cm icon column and a 12 cm label column. The rows are pending, success and
            // failed, the three icons the base class can return for an execution.
            void AddStatusesCaptions()
            {
                var statusesCaptionsTable = _headerSection.AddTable();

                var statusColumn = statusesCaptionsTable.AddColumn(Unit.FromCentimeter(2));
                statusColumn.Format.Alignment = ParagraphAlignment.Left;

                var descriptionColumn = statusesCaptionsTable.AddColumn(Unit.FromCentimeter(12));
                statusColumn.Format.Alignment = ParagraphAlignment.Left;

                AddStatusCaption(statusesCaptionsTable, "Não executado", _assetManager.GetPendingStatusImageAsBase64());
                AddStatusCaption(statusesCaptionsTable, "Sucesso", _assetManager.GetSuccessStatusImageAsBase64());
                AddStatusCaption(statusesCaptionsTable, "Falha", _assetManager.GetFailedStatusImageAsBase64());
            }

            // Adds one row with a 30 by 30 point icon in the first cell and the label in the
            // second. Both cells are vertically centred so the text lines up with the middle of
            // the icon.
            void AddStatusCaption(Table table, string displayName, string imageAsBase64)
            {
                var row = table.AddRow();

                var successImageCell = row.Cells[0];
                var successImage = successImageCell.AddImage(imageAsBase64);
                successImage.Width = 30;
                successImage.Height = 30;

                var descriptionCell = row.Cells[1];
                descriptionCell.AddParagraph().AddText(displayName);

                successImageCell.VerticalAlignment = VerticalAlignment.Center;
                descriptionCell.VerticalAlignment = VerticalAlignment.Center;
            }
        }

        #endregion

        #region Add Header Executions

        /// <summary>
        /// The title is added before the table so it sits above the rows that AddExecution appends
        /// later.
        /// </summary>
        private void AddHeaderExecutions()
        {
            AddHeaderExecutionsTitle();
            AddHeaderExecutionsTable();
        }

        private void AddHeaderExecutionsTitle()
        {
            var paragraph = _headerSection.AddParagraph();
            // The 1 cm space before separates the title from the status legend, and the 0.2 cm
            // space after keeps it close to the table.
            paragraph.Format.SpaceBefore = Unit.FromCentimeter(1);
            paragraph.Format.SpaceAfter = Unit.FromCentimeter(.2);
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddFormattedText("Sumário das execuções", TextFormat.Bold).Size = 12;
        }

        private void AddHeaderExecutionsTable()
        {
            // Stored so that AddExecution can append rows after Prepare has returned.
            _headerExecutionsTable = _headerSection.AddTable();
            // Borders are 0.75 points, cells have 5 points of top and bottom padding, and
            // RowAlignment.Center centres the whole table horizontally on the page.
            _headerExecutionsTable.Borders.Width = .75;
            _headerExecutionsTable.TopPadding = 5;
            _headerExecutionsTable.BottomPadding = 5;
            _headerExecutionsTable.Format.Alignment = ParagraphAlignment.Left;
            _headerExecutionsTable.Rows.Alignment = RowAlignment.Center;

            AddTableColumns(_headerExecutionsTable);
            AddTableHeader(_headerExecutionsTable);
        }

        /// <summary>
        /// 12 + 3 + 3 gives 18 cm in total. Only the date column is centred here; the status cell
        /// centres its own paragraph.
        /// </summary>
        private void AddTableColumns(Table table)
        {
            table.AddColumn(Unit.FromCentimeter(12));
            table.AddColumn(Unit.FromCentimeter(3));
            table.AddColumn(Unit.FromCentimeter(3)).Format.Alignment = ParagraphAlignment.Center;
        }

        /// <summary>
        /// HeadingFormat makes MigraDoc repeat this row at the top of every page the table spans.
        /// The shading uses the base class colour constant.
        /// </summary>
        private void AddTableHeader(Table table)
        {
            var row = table.AddRow();
            row.Format.Alignment = ParagraphAlignment.Left;
            row.HeadingFormat = true;
            row.Shading.Color = Color.Parse(ALRALIO_LOGO_COLOR);

            const int NAME_CELL_INDEX = 0;
            const int STATUS_CELL_INDEX = 1;
            const int FINISHED_AT_CELL_INDEX = 2;

            row.Cells[NAME_CELL_INDEX].AddParagraph().AddFormattedText("Nome", TextFormat.Bold);
            row.Cells[STATUS_CELL_INDEX].AddParagraph().AddFormattedText("Status", TextFormat.Bold);
            row.Cells[FINISHED_AT_CELL_INDEX].AddParagraph().AddFormattedText("Data finalização", TextFormat.Bold);
        }

        /// <summary>
        /// Needs Prepare first: if _headerExecutionsTable is null, the null-forgiving operator only
        /// silences the compiler warning, and AddRow throws NullReferenceException.
        /// </summary>
        public void AddExecution(ReportGraphProjectExecutionDto reportGraphProjectExecution)
        {
            var row = _headerExecutionsTable!.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            // Each helper fills only its own column of the new row, found through the class-level
            // index constants, even though their parameter orders differ.
            AddHeaderExecutionNameCell(reportGraphProjectExecution, row);
            AddHeaderExecutionStatusCell(row, reportGraphProjectExecution);
            AddHeaderExecutionFinishedAtCell(row, reportGraphProjectExecution);
        }

        /// <summary>
        /// Appends to the title paragraph created in Prepare, so the count and generation time
        /// appear in the header even though they are added after every row. The pattern puts the
        /// day first and uses a 24-hour clock. In .NET custom formats, / and : are replaced by the
        /// current culture's separators.
        /// </summary>
        public void OnFetchFinished(int projectsCount)
        {
            _headerSummaryParagraph.AddLineBreak();
            _headerSummaryParagraph.AddText($"Quantidade de projetos exportados: {projectsCount}");
            _headerSummaryParagraph.AddLineBreak();
            _headerSummaryParagraph.AddText($"Evidência gerada em: {_reportDate:dd/MM/yyyy HH:mm:ss}");
        }

        private static void AddHeaderExecutionNameCell(ReportGraphProjectExecutionDto reportGraphProjectExecution, Row row)
        {
            // Names longer than 45 characters with no spaces get a space every 45 characters, so
            // they can wrap inside the 12 cm name column.
            string name = reportGraphProjectExecution.GraphProjectName.BreakStringWhenNoWhiteSpacesIfNecessary();
            var nameCell = row.Cells[TABLE_GRAPH_PROJECT_NAME_COLUMN_INDEX];
            nameCell.AddParagraph(name);
        }

        private void AddHeaderExecutionStatusCell(Row row, ReportGraphProjectExecutionDto reportGraphProjectExecution)
        {
            // The base class picks the icon from WasExecuted and the last playback log's result.
            // It is then drawn at 25 by 25 points in a centred paragraph.
            string imageAsBase64 = GetStatusImageByGraphProjectExecutionAsBase64(reportGraphProjectExecution);
            var headerExecutionsTableStatusCell = row.Cells[TABLE_PLAYBACK_LOG_STATUS_COLUMN_INDEX];
            var headerExecutionsTableStatusParagraph = headerExecutionsTableStatusCell.AddParagraph();
            headerExecutionsTableStatusParagraph.Format.Alignment = ParagraphAlignment.Center;

            var headerExecutionsTableStatusImage = headerExecutionsTableStatusParagraph.AddImage(imageAsBase64);
            headerExecutionsTableStatusImage.Width = 25;
            headerExecutionsTableStatusImage.Height = 25;
        }

        private static void AddHeaderExecutionFinishedAtCell(Row row, ReportGraphProjectExecutionDto reportGraphProjectExecution)
        {
            // When WasExecuted is true, LastPlaybackLog must be set and its FinishedAt must have a
            // value; a null FinishedAt makes .Value throw InvalidOperationException.
            string text = reportGraphProjectExecution.WasExecuted
                ? reportGraphProjectExecution.LastPlaybackLog.FinishedAt!.Value.ToString("dd/MM/yyyy HH:mm:ss")
                : "Não executado";

            var headerExecutionsTableStatusCell = row.Cells[TABLE_PLAYBACK_LOG_FINISHED_AT_DATE_COLUMN_INDEX];
            headerExecutionsTableStatusCell.AddParagraph(text);
        }

        #endregion
    }
}
