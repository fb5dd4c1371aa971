/*
 * Processes the reports in a working directory into a result DTO.
 */
using AlraLio.Domain.Activities.Cypress.Dtos.Reporting;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public interface ICypressReportProcessor
    {
        CypressReportProcessingResultDto Process(string workingDirectory);
    }
}
