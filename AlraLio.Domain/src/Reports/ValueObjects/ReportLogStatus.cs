/*
 * Report log statuses valued one to three; zero matches no member.
 */
namespace AlraLio.Domain.Reports.ValueObjects
{
    public enum ReportLogStatus
    {
        Processing = 1,
        Error = 2,
        Success = 3
    }
}
