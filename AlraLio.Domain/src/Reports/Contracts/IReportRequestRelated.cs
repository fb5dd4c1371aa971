/*
 * Contract for entities tied to one report request by ID and navigation property.
 */
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Contracts
{
    public interface IReportRequestRelated
    {
        long ReportRequestId { get; set; }
        ReportRequest ReportRequest { get; set; }
    }
}
