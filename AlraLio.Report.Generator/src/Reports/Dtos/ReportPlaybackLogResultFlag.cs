/*
 * Result states of a playback log, with explicit values 0 to 3, used to choose report status
 * icons.
 */
namespace AlraLio.Report.Generator.Reports.Dtos
{
    public enum ReportPlaybackLogResultFlag
    {
        Success = 0,
        Failed = 1,
        Executing = 2,
        Pending = 3,
    }
}
