/*
 * Contract for entities with an optional report log link through a nullable ID.
 */
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Contracts
{
    public interface IMayHaveReportLogRelated
    {
        long? ReportLogId { get; set; }
        ReportLog ReportLog { get; set; }
    }
}
