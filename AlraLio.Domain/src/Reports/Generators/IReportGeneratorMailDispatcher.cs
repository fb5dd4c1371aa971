/*
 * Sends report generation mail to a list of addresses: either a failure notice with an error
 * message or the produced report output.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Reports.Dtos;

namespace AlraLio.Domain.Reports.Generators
{
    public interface IReportGeneratorMailDispatcher
    {
        Task SendFailedMailMessage(IEnumerable<string> sendTo, string errorMessage);
        Task SendReportToTargetEmails(ReportOutputDto reportOutput, IEnumerable<string> sendTo);
    }
}
