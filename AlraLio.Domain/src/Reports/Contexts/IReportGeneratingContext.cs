/*
 * Report generation context over a ReportRequest subtype: PrepareAsync takes a request ID, and the
 * other two record success or an error message.
 */
using System.Threading.Tasks;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Contexts
{
    public interface IReportGeneratingContext<T> where T : ReportRequest
    {
        Task MarkAsErrorAsync(string errorMessage);
        Task MarkAsSuccessAsync();
        Task PrepareAsync(long reportRequestId);
    }
}
