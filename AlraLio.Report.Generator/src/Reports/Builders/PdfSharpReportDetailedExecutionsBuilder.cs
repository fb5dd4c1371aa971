/*
 * Appends one section per executed scenario to a shared MigraDoc document. Each section holds a
 * title row with the run's status icon and scenario name, a block of run details with a link built
 * from a template, and a table of every step in the run's tree. Prepare must run before
 * AddExecution. Steps are written depth-first and numbered by DeepLevelIterator, so a step's
 * number extends its parent's.
 */
using AlraLio.Report.Generator.IO;
using AlraLio.Report.Generator.Reports.Iterators;
using AlraLio.Report.Generator.Reports.Dtos;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using AlraLio.Report.Generator.Extensions;

namespace AlraLio.Report.Generator.Reports.Builders
{
    public class PdfSharpReportDetailedExecutionsBuilder : PdfSharpReportSectionBuilder, IPdfSharpReportDetailedExecutionsBuilder
    {
        /// <summary>
        /// Step-table column positions, matching the order columns are added in
        /// RenderPlaybackLogTable: name (12 cm), order number (3 cm), status icon (3 cm). The
        /// heading row and the name cell use literal indexes, so reordering columns means changing
        /// those too.
        /// </summary>
        public const int TABLE_ACTIVITY_NAME_COLUMN_INDEX = 0;
        public const int TABLE_DEEP_LEVEL_COLUMN_INDEX = 1;
        public const int TABLE_STATUS_COLUMN_INDEX = 2;

        /// <summary>
        /// Owned by the caller; sections are appended to it in place, after whatever sections it
        /// already holds.
        /// </summary>
        private Document _document;
        /// <summary>
        /// Text containing {playbackLogId}, replaced with each run's Id to form the Link line.
        /// </summary>
        private string _playbackLogTemplateUrl;

        public PdfSharpReportDetailedExecutionsBuilder(IAssetManager assetManager) : base(assetManager)
        {
        }

        public void Prepare(Document document, string playbackLogTemplateUrl)
        {
            ArgumentNullException.ThrowIfNull(document, nameof(document));

            if (string.IsNullOrWhiteSpace(playbackLogTemplateUrl))
                throw new ArgumentNullException(nameof(playbackLogTemplateUrl));

            _document = document;
            _playbackLogTemplateUrl = playbackLogTemplateUrl;
        }

        public void AddExecution(ReportGraphProjectExecutionDto reportGraphProjectExecution)
        {
            // Scenarios with no LastPlaybackLog add nothing, so they are absent from the detailed
            // part. This check is also what guarantees the null-forgiving accesses on
            // LastPlaybackLog below.
            if (reportGraphProjectExecution.WasExecuted)
            {
                var section = _document.AddSection();
                RenderPlaybackLogHeader(reportGraphProjectExecution, section);
                RenderPlaybackLogTable(reportGraphProjectExecution.LastPlaybackLog!, section);
            }
        }

        private void RenderPlaybackLogHeader(ReportGraphProjectExecutionDto reportGrahProjectExecution, Section section)
        {
            AddGraphProjectNameTitle(reportGrahProjectExecution, section);

            // All run details share one paragraph separated by line breaks; the three leading and
            // trailing breaks supply the vertical space around the block.
            var paragraph = section.AddParagraph();

            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            paragraph.AddFormattedText("Informações da execução", TextFormat.Bold).Font.Size = 12;
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();

            paragraph.AddFormattedText("Versão: ", TextFormat.Bold);
            paragraph.AddText(reportGrahProjectExecution.GraphProjectVersion.BreakStringWhenNoWhiteSpacesIfNecessary());
            paragraph.AddLineBreak();

            paragraph.AddFormattedText("Servidor: ", TextFormat.Bold);
            paragraph.AddText(reportGrahProjectExecution.LastPlaybackLog!.ServerName.BreakStringWhenNoWhiteSpacesIfNecessary());
            paragraph.AddLineBreak();

            paragraph.AddFormattedText("Executado por: ", TextFormat.Bold);
            // Requires ExecutionRequest and its User to be present; if either is null this line
            // throws, and through Program's catch the whole report fails.
            paragraph.AddText(reportGrahProjectExecution.LastPlaybackLog!.ExecutionRequest!.User!.DisplayName.BreakStringWhenNoWhiteSpacesIfNecessary());
            paragraph.AddLineBreak();

            paragraph.AddFormattedText("Início da execução: ", TextFormat.Bold);
            paragraph.AddText(reportGrahProjectExecution.LastPlaybackLog!.StartedAt.ToString("dd/MM/yyyy HH:mm:ss"));
            paragraph.AddLineBreak();

            paragraph.AddFormattedText("Fim da execução: ", TextFormat.Bold);
            // FinishedAt.Value throws InvalidOperationException when FinishedAt is null, so every
            // reported run must have finished.
            paragraph.AddText(reportGrahProjectExecution.LastPlaybackLog!.FinishedAt!.Value.ToString("dd/MM/yyyy HH:mm:ss"));

            // Each line break is placed before its optional line, so without a test case no empty
            // line follows the end time.
            if (reportGrahProjectExecution.HasTestCase)
            {
                paragraph.AddLineBreak();

                paragraph.AddFormattedText("Caso de teste: ", TextFormat.Bold);
                paragraph.AddText(reportGrahProjectExecution.TestCase!.Name.BreakStringWhenNoWhiteSpacesIfNecessary());
                paragraph.AddLineBreak();

                paragraph.AddFormattedText("Descrição do caso de teste: ", TextFormat.Bold);
                paragraph.AddText(reportGrahProjectExecution.TestCase!.Description.BreakStringWhenNoWhiteSpacesIfNecessary());
            }

            paragraph.AddLineBreak();

            paragraph.AddFormattedText("Link: ", TextFormat.Bold);
            // Replace inserts the Id wherever the placeholder appears: a template ending in
            // {playbackLogId} with Id 42 yields the same text ending in 42. A template without the
            // placeholder gives every run the same link.
            paragraph.AddText(_playbackLogTemplateUrl.Replace("{playbackLogId}", reportGrahProjectExecution.LastPlaybackLog.Id.ToString()));

            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
        }

        /// <summary>
        /// Builds a two-column row that places a 30 by 30 status icon beside the bold scenario
        /// title. The name uses a break interval of 45, the same as the step-name cells, to fit the
        /// 12 cm cell.
        /// </summary>
        private void AddGraphProjectNameTitle(ReportGraphProjectExecutionDto reportGrahProjectExecution, Section section)
        {
            var table = section.AddTable();

            table.AddColumn(Unit.FromCentimeter(2)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(12)).Format.Alignment = ParagraphAlignment.Left;

            var row = table.AddRow();

            var image = row.Cells[0].AddImage(GetStatusImageByPlaybackLogAsBase64(reportGrahProjectExecution.LastPlaybackLog!));
            image.Width = 30;
            image.Height = 30;

            var paragraph = row.Cells[1].AddParagraph();

            paragraph.Format.Font.Bold = true;
            paragraph.Format.Font.Size = 14;
            paragraph.AddText("Cenário de teste:");
            paragraph.AddLineBreak();
            paragraph.AddFormattedText(reportGrahProjectExecution.GraphProjectName.BreakStringWhenNoWhiteSpacesIfNecessary(45));

            row.Cells[0].VerticalAlignment = VerticalAlignment.Center;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Center;
        }

        private void RenderPlaybackLogTable(ReportGraphProjectExecutionPlaybackLogDto playbackLog, Section section)
        {
            var paragraph = section.AddParagraph();

            RenderTableTitle(paragraph);

            paragraph.AddLineBreak();

            var table = section.AddTable();

            table.Format.Alignment = ParagraphAlignment.Left;
            table.Rows.Alignment = RowAlignment.Center;
            table.Borders.Width = 0.75;
            table.TopPadding = 5;
            table.BottomPadding = 5;

            table.AddColumn(Unit.FromCentimeter(12));
            table.AddColumn(Unit.FromCentimeter(3)).Format.Alignment = ParagraphAlignment.Center;
            table.AddColumn(Unit.FromCentimeter(3));

            var headingRow = table.AddRow();

            headingRow.Format.Alignment = ParagraphAlignment.Left;
            // HeadingFormat makes MigraDoc repeat this row at the top of each page when the table
            // spans several pages.
            headingRow.HeadingFormat = true;
            headingRow.Shading.Color = Color.Parse(ALRALIO_LOGO_COLOR);

            headingRow.Cells[0].AddParagraph().AddFormattedText("Passo", TextFormat.Bold);
            headingRow.Cells[1].AddParagraph().AddFormattedText("Ordem", TextFormat.Bold);
            headingRow.Cells[2].AddParagraph().AddFormattedText("Status", TextFormat.Bold);

            RenderPlaybackLogAndHisChildren(playbackLog, table);
        }

        private static void RenderTableTitle(Paragraph paragraph)
        {
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Format.SpaceAfter = Unit.FromCentimeter(0.2);
            paragraph.AddFormattedText("Passos da execução", TextFormat.Bold).Size = 12;
        }

        /// <summary>
        /// Writes one row for this log, then recurses into each child in order, so rows come out
        /// depth-first and each subtree directly follows its parent. For example, the root gets ""
        /// and 0, giving "1", and its children get indexes 1 and 2, giving "1.1" and "1.2". The
        /// first child of "1.2" then becomes "1.2.1". Depth is bounded only by the tree received,
        /// which the GraphQL query limits.
        /// </summary>
        private void RenderPlaybackLogAndHisChildren(ReportGraphProjectExecutionPlaybackLogDto playbackLog, Table table, string deepLevel = "", int currentChildIndex = 0)
        {
            deepLevel = DeepLevelIterator.NextChildren(deepLevel, currentChildIndex);

            RenderPlaybackLogRow(playbackLog, table, deepLevel);

            if (playbackLog.Children is not null && playbackLog.Children.Any())
            {
                // The counter restarts for each parent, and the pre-increment makes the first
                // child's index 1 rather than 0.
                currentChildIndex = 0;

                foreach (var children in playbackLog.Children!)
                    RenderPlaybackLogAndHisChildren(children, table, deepLevel, ++currentChildIndex);
            }
        }

        private void RenderPlaybackLogRow(ReportGraphProjectExecutionPlaybackLogDto playbackLog, Table table, string deepLevel)
        {
            var row = table.AddRow();

            row.VerticalAlignment = VerticalAlignment.Center;

            RenderActivityNameCell(playbackLog, row);
            RenderActivityDeepLevelCell(row, playbackLog, deepLevel);
            RenderExecutionStatusCell(row, playbackLog);
        }

        private static void RenderActivityNameCell(ReportGraphProjectExecutionPlaybackLogDto playbackLog, Row row)
        {
            var displayName = playbackLog.Activity!.DisplayName!.BreakStringWhenNoWhiteSpacesIfNecessary(breakInterval: 45);

            row.Cells[0].AddParagraph(displayName);
        }

        private static void RenderActivityDeepLevelCell(Row row, ReportGraphProjectExecutionPlaybackLogDto playbackLog, string deepLevel)
        {
            row.Cells[TABLE_DEEP_LEVEL_COLUMN_INDEX].AddParagraph(deepLevel);
        }

        /// <summary>
        /// Status icon for this step, centred at 25 by 25, smaller than the 30 by 30 title icon.
        /// </summary>
        private void RenderExecutionStatusCell(Row row, ReportGraphProjectExecutionPlaybackLogDto playbackLog)
        {
            var base64 = GetStatusImageByPlaybackLogAsBase64(playbackLog);

            var paragraph = row.Cells[TABLE_STATUS_COLUMN_INDEX].AddParagraph();

            paragraph.Format.Alignment = ParagraphAlignment.Center;

            var image = paragraph.AddImage(base64);
            image.Width = 25;
            image.Height = 25;
        }
    }
}
