/*
 * Report request statuses valued one to three; a default zero is unnamed.
 */
namespace AlraLio.Domain.Reports.ValueObjects
{
    public enum ReportRequestStatus
    {
        Enqueued = 1,
        Processing = 2,
        Done = 3
    }
}
