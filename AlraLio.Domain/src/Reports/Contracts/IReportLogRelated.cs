/*
 * Contract for entities that always carry a report log ID and reference.
 */
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Contracts
{
    public interface IReportLogRelated
    {
        long ReportLogId { get; set; }
        ReportLog ReportLog { get; set; }
    }
}
