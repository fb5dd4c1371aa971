/*
 * Base for PDF section builders. It holds the shared asset manager and the report colour, and it
 * maps an execution to a status icon. A project that was never executed gets the pending icon.
 * Otherwise, the result of its last playback log decides.
 */
using AlraLio.Report.Generator.IO;
using AlraLio.Report.Generator.Reports.Dtos;

namespace AlraLio.Report.Generator.Reports.Builders
{
    public abstract class PdfSharpReportSectionBuilder
    {
        protected readonly IAssetManager _assetManager;

        // MigraDocCore's Color.Parse reads "0xAARRGGBB", not "#RRGGBB".
        public const string ALRALIO_LOGO_COLOR = "0xFF00AFEF";

        protected PdfSharpReportSectionBuilder(IAssetManager assetManager)
        {
            // A null asset manager fails at construction, which covers every derived builder.
            _assetManager = assetManager ?? throw new ArgumentNullException(nameof(assetManager));
        }

        protected string GetStatusImageByGraphProjectExecutionAsBase64(ReportGraphProjectExecutionDto graphProjectExecution)
        {
            if (!graphProjectExecution.WasExecuted)
            {
                return _assetManager.GetPendingStatusImageAsBase64();
            }

            return GetStatusImageByPlaybackLogAsBase64(graphProjectExecution.LastPlaybackLog);
        }

        /// <summary>
        /// Executing gives the pending icon and Success gives the success icon. Every other value,
        /// both Failed and Pending, falls through to the failed icon.
        /// </summary>
        protected string GetStatusImageByPlaybackLogAsBase64(ReportGraphProjectExecutionPlaybackLogDto playbackLog)
        {
            if (playbackLog.Result == ReportPlaybackLogResultFlag.Executing)
            {
                return _assetManager.GetPendingStatusImageAsBase64();
            }

            if (playbackLog.Result == ReportPlaybackLogResultFlag.Success)
            {
                return _assetManager.GetSuccessStatusImageAsBase64();
            }

            return _assetManager.GetFailedStatusImageAsBase64();
        }
    }
}
